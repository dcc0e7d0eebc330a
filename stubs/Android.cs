// Stand-in for Android and MAUI's Android layer, a host that this machine lacks: only the names
// that the app's Android files use, doing what Android does with them and no more.
// stubs/Phone.cs starts the app through them.
namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800,
        Density = 0x1000,
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer,
        TransferLocalRef,
        TransferGlobalRef,
    }

    public static class ResourceIdManager
    {
        // Resource ids here are the constants that aapt wrote; there is nothing to update.
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Microsoft.Maui
{
    public abstract class MauiApplication
    {
        protected MauiApplication(IntPtr handle, Android.Runtime.JniHandleOwnership ownership)
        {
        }

        public static MauiApplication Current { get; private set; }

        public IApplication Application { get; private set; }

        protected abstract MauiApp CreateMauiApp();

        public virtual void OnCreate()
        {
            Current = this;
            Application = CreateMauiApp().Services.GetRequiredService<IApplication>();
        }
    }

    public class MauiAppCompatActivity
    {
        public IWindow Window { get; private set; }

        protected internal virtual void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            Window = MauiApplication.Current.Application.CreateWindow(null);
        }
    }
}
