/*
 * Launcher activity hosting the MAUI app under the splash theme; the listed configuration changes
 * don't recreate the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Lorrilor;

[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density)]
public class MainActivity : MauiAppCompatActivity
{
}
