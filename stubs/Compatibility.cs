// Stand-in for the package Microsoft.Maui.Controls.Compatibility, which is not served here.
namespace Microsoft.Maui.Controls.Hosting;

public static class CompatibilityHostBuilderExtensions
{
    // This platform has no compatibility renderers, so there is nothing to register.
    public static MauiAppBuilder UseMauiCompatibility(this MauiAppBuilder builder) => builder;
}
