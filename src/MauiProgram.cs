/*
 * Builds the MAUI application: it sets App as the root, enables compatibility mode, registers a
 * font alias, maps a custom WebView handler and adds dependency-injected services before building.
 */
using Lorrilor.Data;
using Microsoft.AspNetCore.Components.WebView.Maui;

namespace Lorrilor;

using Lorrilor.Platforms.Android.Controls;
using Microsoft.Extensions.Logging;
using static Lorrilor.Platforms.Android.Controls.AndroidWebView;

public static class MauiProgram
    {
    	public static MauiApp CreateMauiApp()
    	{
    		var builder = MauiApp.CreateBuilder();
    		builder
                .UseMauiApp<App>()
                .UseMauiCompatibility()
                .ConfigureFonts(fonts =>
                {
                    fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                })
                .ConfigureMauiHandlers(x =>
                {
                    // Every Microsoft.Maui.Controls.WebView, including the one on MainPage, is
                    // rendered by AndroidWebView instead of the default handler.
                    x.AddHandler(typeof(Microsoft.Maui.Controls.WebView), typeof(AndroidWebView));
                });

            builder.Services.AddMauiBlazorWebView();
            // One shared instance serves the whole app.
            builder.Services.AddSingleton<WeatherForecastService>();


            return builder.Build();
    	}
    }
