// Stand-in for the package Microsoft.AspNetCore.Components.WebView.Maui, which is not served here:
// it hands on to the served Microsoft.AspNetCore.Components.WebView.
namespace Microsoft.AspNetCore.Components.WebView.Maui;

public static class BlazorWebViewServiceCollectionExtensions
{
    public static IServiceCollection AddMauiBlazorWebView(this IServiceCollection services)
    {
        return services.AddBlazorWebView();
    }
}
