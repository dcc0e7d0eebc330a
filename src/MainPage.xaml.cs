/*
 * Wraps a WebView in a page that keeps its own list of visited URLs and uses it to drive the
 * hardware back button. Each successful navigation appends the URL, drops a transfer-page entry
 * and injects scripts that keep links and window.open in the same view. The back handler trims the
 * list and reloads an earlier entry through the injected navigateToUrl function, and that
 * navigation appends the entry again. URLs with WhatsApp or Telegram schemes are cancelled and
 * handed to the system launcher instead.
 */
using Microsoft.JSInterop;

namespace Lorrilor;
public partial class MainPage : ContentPage
{
    private readonly IJSRuntime JSRuntime;


    /// <summary>
    /// Ordered oldest to newest: OnNavigated appends and OnBackButtonPressed removes from the tail,
    /// so the last entry is normally the page on screen.
    /// </summary>
    public List<string> urlHistory = new List<string>();
    public MainPage()
    {
        InitializeComponent();
        // Both handlers are attached once here, so every navigation of this WebView passes through
        // them.
        webView.Navigated += OnNavigated;
        webView.Navigating += OnNavigating;
    }

    
    private async void OnNavigated(object sender, WebNavigatedEventArgs e)
    {
        // Failed or cancelled loads change neither the history nor the page scripts.
        if (e.Result == WebNavigationResult.Success)
        {
            var currentUrl = e.Url;
            if (!currentUrl.Contains("closepage.html"))
            {
                // Close pages are never recorded, so back navigation cannot land on them.
                urlHistory.Add(e.Url);
            }

            // Once the view is off the transfer page, the first recorded transfer URL is dropped
            // so back navigation skips it; only one such entry is removed per navigation.
            if (!currentUrl.Contains("gametransfer_cl.html"))
            {
                string pattern = "gametransfer_cl.html";

                string matchingUrl = "";
                foreach (var url in urlHistory)
                {
                    if (url.Contains(pattern))
                    {
                        matchingUrl = url;
                        break;
                    }
                }

                // Remove the matching URL from the list
                if (matchingUrl != "")
                {
                    urlHistory.Remove(matchingUrl);
                }

            }
            // Injected scripts do not survive a page load, so they are added again after each one.
            // location.replace loads window.open targets in this view without adding a browser
            // history entry, and navigateToUrl is the function the back handler calls.
            await webView.EvaluateJavaScriptAsync(@" window.open = function (open) {
                      return function (url, name, features) {
                        // set name if missing here
                        name = name || 'default_window_name';
                        //document.getElementById('hbtemplate1').style.display = 'block';
                        //alert(url);
                
                        location.replace(url);
                        //depoURL = url;
                        //console.log('url:' + url);
                        //console.log('typeof:' + typeof url);
                        //return open.call(window, url, name, features);
                      };
                    }(window.open);
                    function navigateToUrl(url){
                        location.href = url;
                    }
                ");
            //禁止再开一个新的 Tab
            await webView.EvaluateJavaScriptAsync(@"const anchorElements = document.querySelectorAll('a[target=""_blank""]');
                    anchorElements.forEach((element) => {
                        element.removeAttribute(""target"");
                    });
                    ");
        }
    }

    protected override bool OnBackButtonPressed()
    {
        base.OnBackButtonPressed();
        // If the WebView has nowhere to go back to, the press is still consumed by returning true,
        // so the page is not closed.
        if (webView.CanGoBack)
        {
            // With one entry or none there is no earlier recorded page, so the WebView's own
            // history is used.
            if (urlHistory.Count > 1)
            {
                // Get the previous URL
                var previousUrl = urlHistory[urlHistory.Count - 2];
                // webView.Source holds the URL assigned to the control, not the page on screen. If
                // the second-to-last entry doesn't contain it, entries from Count-3 down to index
                // 1 are searched, and the nearest one that contains it becomes the target.
                if (!previousUrl.Contains(((UrlWebViewSource)webView.Source).Url))
                {
                    for (int i = urlHistory.Count - 3; i >= 1; i--)
                    {
                        if(urlHistory[i].Contains(((UrlWebViewSource)webView.Source).Url))
                        {
                            previousUrl = urlHistory[i];
                            break;
                        }
                    }
                }
                // Removes entries from the tail up to and including the last occurrence of the
                // target. For example, [A, B, C] with target B leaves [A], and loading B then
                // appends it, giving [A, B].
                for (int i = urlHistory.Count - 1;i >=0;i--)
                {
                    if (urlHistory[i] != previousUrl)
                    {
                        urlHistory.RemoveAt(i);
                    }
                    else
                    {
                        urlHistory.RemoveAt(i);
                        break;
                    }
                }
                // Serializing turns the URL into a quoted, escaped JavaScript string literal for
                // the call.
                webView.EvaluateJavaScriptAsync("navigateToUrl(" + System.Text.Json.JsonSerializer.Serialize(previousUrl) + ")");
            }
            else
            {
                webView.GoBack();

            }
            return true;
        }


        base.OnBackButtonPressed();
        return true;
    }

    private async void OnNavigating(object sender, WebNavigatingEventArgs e)
    {
        // Check if the URL is a WhatsApp or Telegram URL
        if (e.Url.StartsWith("whatsapp://"))
        {
            // Cancel the navigation and hand the URL to the system launcher
            e.Cancel = true;

            // Try to open the URL in the WhatsApp app
            bool opened;
            // An exception from the launcher is treated like a missing app, so both cases end in
            // the same alert.
            try
            {
                opened = await Launcher.TryOpenAsync(e.Url);
            }
            catch
            {
                opened = false;
            }
            if (!opened)
            {
                await DisplayAlert("Error", "WhatsApp is not installed.", "OK");
            }
        }
        else if (e.Url.StartsWith("tg:"))
        {
            // Cancel the navigation and hand the URL to the system launcher
            e.Cancel = true;

            // Try to open the URL in the Telegram app
            bool opened;
            try
            {
                opened = await Launcher.TryOpenAsync(e.Url);
            }
            catch
            {
                opened = false;
            }
            if (!opened)
            {
                await DisplayAlert("Error", "Telegram is not installed.", "OK");
            }
        }
    }
}
