/*
 * Runs MainPage inside the app that MauiProgram builds, with the tests standing in for the web
 * view. Each test creates the window, records every script the page asks the view to evaluate, and
 * notes whether the page asked the view to go back. Load reports finished navigations, so the
 * tests can check what the page keeps in urlHistory, which scripts follow a load, and how the back
 * button picks a stored URL, the view's own history, or nothing.
 */
using Lorrilor.Platforms.Android.Controls;
using Xunit;

namespace Lorrilor.Tests;

// Each test starts the app as the program joins it and plays the web view as the phone does.
public class MainPageTests
{
    const string Home = "https://m.site.example/";
    /// <summary>
    /// xUnit builds a new instance for each test, so scripts and wentBack never carry over between
    /// tests.
    /// </summary>
    readonly MauiApp app = MauiProgram.CreateMauiApp();
    readonly Application application;
    readonly MainPage page;
    readonly WebView webView;
    readonly List<string> scripts = new();
    /// <summary>
    /// Set only by the GoBackRequested handler; reset before a case where no go-back may happen.
    /// </summary>
    bool wentBack;

    public MainPageTests()
    {
        application = (Application)app.Services.GetRequiredService<IApplication>();
        // The window is created with a null activation state, and its page is expected to be
        // MainPage with a WebView as content.
        page = (MainPage)((Window)((IApplication)application).CreateWindow(null)).Page;
        webView = (WebView)page.Content;
        IWebViewController controller = webView;
        controller.EvaluateJavaScriptRequested += script =>
        {
            scripts.Add(script);
            // Every evaluation completes at once with the string "null".
            return Task.FromResult("null");
        };
        controller.GoBackRequested += (sender, e) => wentBack = true;
    }

    /// <summary>
    /// Raises only Navigated and never Navigating, so the page's link filtering is tested
    /// separately through Navigating.
    /// </summary>
    void Load(string url, WebNavigationResult result = WebNavigationResult.Success) =>
        ((IWebView)webView).Navigated(WebNavigationEvent.NewPage, url, result);

    [Fact]
    public void StartShowsTheSiteThroughTheAndroidHandler()
    {
        // Checks three things: the background comes from the app resource PageBackgroundColor, the
        // start URL is Home, and WebView maps to the AndroidWebView handler.
        Assert.Equal(application.Resources["PageBackgroundColor"], page.BackgroundColor);
        Assert.Equal(Home, ((UrlWebViewSource)webView.Source).Url);
        Assert.Equal(typeof(AndroidWebView), app.Services.GetRequiredService<IMauiHandlersFactory>().GetHandlerType(typeof(WebView)));
    }

    [Fact]
    public void HistoryKeepsLoadsButClosePageAndLeftGameTransfers()
    {
        // Of these five successful loads, the gametransfer_cl and closepage pages are not stored,
        // and the failed load of d is ignored, which leaves Home, b and c.
        foreach (var url in new[] { Home, Home + "b", Home + "gametransfer_cl.html", Home + "closepage.html", Home + "c" })
            Load(url);
        Load(Home + "d", WebNavigationResult.Failure);
        Assert.Equal(new[] { Home, Home + "b", Home + "c" }, page.urlHistory);

        // When history holds only game-transfer pages, loading e keeps the newest one, ?2, and
        // drops ?1.
        page.urlHistory = new List<string> { Home + "gametransfer_cl.html?1", Home + "gametransfer_cl.html?2" };
        Load(Home + "e");
        Assert.Equal(new[] { Home + "gametransfer_cl.html?2", Home + "e" }, page.urlHistory);
    }

    [Fact]
    public void ScriptsFollowOnlySuccessfulLoads()
    {
        // A failed load injects nothing, while a successful one injects two scripts in order: the
        // window.open override with navigateToUrl, then one that strips target="_blank" from
        // links.
        Load(Home, WebNavigationResult.Failure);
        Assert.Empty(scripts);
        Load(Home);
        Assert.Equal(2, scripts.Count);
        Assert.Contains("window.open = function", scripts[0]);
        Assert.Contains("function navigateToUrl(url)", scripts[0]);
        Assert.Contains(@"querySelectorAll(\'a[target=""_blank""]\')", scripts[1]);
        Assert.Contains(@"removeAttribute(""target"")", scripts[1]);
    }

    [Fact]
    public void BackReturnsToThePreviousStoredPage()
    {
        ((IWebView)webView).CanGoBack = true;
        page.urlHistory = new List<string> { Home, Home + "b\"", Home + "c" };
        scripts.Clear();
        Assert.True(page.SendBackButtonPressed());
        // The JSON string keeps the quote escaped; this platform's eval wrapper doubles the backslash.
        Assert.Contains(@"navigateToUrl(""https://m.site.example/b\\u0022"")", scripts.Single());
        Assert.Equal(new[] { Home }, page.urlHistory);

        // The two other.example entries are passed over, so back lands on b.
        page.urlHistory = new List<string> { Home, Home + "b", "https://other.example/c", "https://other.example/d" };
        scripts.Clear();
        Assert.True(page.SendBackButtonPressed());
        Assert.Contains(@"navigateToUrl(""https://m.site.example/b"")", scripts.Single());
        Assert.Equal(new[] { Home }, page.urlHistory);

        // With only Home left, back falls through to the view's own GoBack and injects no script.
        scripts.Clear();
        Assert.True(page.SendBackButtonPressed());
        Assert.True(wentBack);
        Assert.Empty(scripts);

        ((IWebView)webView).CanGoBack = false;
        // Without CanGoBack the press still counts as handled, but it neither runs a script nor
        // goes back.
        page.urlHistory = new List<string> { Home, Home + "b" };
        wentBack = false;
        Assert.True(page.SendBackButtonPressed());
        Assert.Empty(scripts);
        Assert.False(wentBack);
    }

    [Fact]
    public void MessengerLinksLeaveTheWebView()
    {
        // No launcher opens these here, so the handler ends on an alert that nobody answers;
        // without xunit's context the test does not wait for it.
        SynchronizationContext.SetSynchronizationContext(null);
        // A true result cancels the load, so the whatsapp and tg links are kept out of the view,
        // while a page on the site loads.
        Assert.True(((IWebView)webView).Navigating(WebNavigationEvent.NewPage, "whatsapp://send?text=hi"));
        Assert.True(((IWebView)webView).Navigating(WebNavigationEvent.NewPage, "tg://resolve?domain=x"));
        Assert.False(((IWebView)webView).Navigating(WebNavigationEvent.NewPage, Home + "b"));
    }
}
