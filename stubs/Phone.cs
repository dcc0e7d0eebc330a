// Stand-in for the phone that the app runs on, which these machines lack. It starts the app as
// Android does from the manifest and plays the system WebView: it loads pages and keeps their back
// stack. No page is rendered here, so no script runs. Standard input is the user: "back" presses
// the back button, any other line is a link that the user followed.
using System.Reflection;
using Android.App;

static class Phone
{
    static readonly Stack<string> backStack = new();
    static IWebView webView;

    static void Main()
    {
        var types = Assembly.GetExecutingAssembly().GetTypes();
        var application = (MauiApplication)Activator.CreateInstance(
            types.Single(t => t.IsDefined(typeof(ApplicationAttribute))), IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
        application.OnCreate();
        var activity = (MauiAppCompatActivity)Activator.CreateInstance(
            types.Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
        activity.OnCreate(null);

        var page = ((Window)activity.Window).Page;
        var view = page.GetVisualTreeDescendants().OfType<WebView>().Single();
        webView = view;
        IWebViewController controller = view;
        controller.EvaluateJavaScriptRequested += script =>
        {
            Console.WriteLine("script: " + script.Replace("\n", "\\n"));
            return Task.FromResult("null");
        };
        controller.GoBackRequested += (sender, e) =>
        {
            backStack.Pop();
            Load(backStack.Pop(), WebNavigationEvent.Back);
        };
        Load(((UrlWebViewSource)view.Source).Url, WebNavigationEvent.NewPage);

        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (line == "back")
            {
                if (!page.SendBackButtonPressed())
                {
                    Console.WriteLine("closed");
                    return;
                }
            }
            else if (line != "")
            {
                Load(line, WebNavigationEvent.NewPage);
            }
        }
    }

    static void Load(string url, WebNavigationEvent navigationEvent)
    {
        if (webView.Navigating(navigationEvent, url))
        {
            Console.WriteLine("cancelled " + url);
            return;
        }
        backStack.Push(url);
        Console.WriteLine("loaded " + url);
        webView.Navigated(navigationEvent, url, WebNavigationResult.Success);
        webView.CanGoBack = backStack.Count > 1;
    }
}
