/*
 * Declares a WebView handler that adds nothing to the WebViewHandler it extends.
 */
using Microsoft.Maui.Handlers;

namespace Lorrilor.Platforms.Android.Controls;

public class AndroidWebView : WebViewHandler
{
}
