// Stands in for MAUI's Android host classes (Microsoft.Maui.MauiApplication and MauiAppCompatActivity):
// the application builds the MauiApp and asks it for the IApplication; the launcher activity asks that for its window.
using Android.Runtime;
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.Maui
{
    public abstract class MauiApplication : IPlatformApplication
    {
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership) => Current = this;

        public static MauiApplication Current { get; private set; } = null!;

        public IServiceProvider Services { get; protected set; } = null!;

        public IApplication Application { get; protected set; } = null!;

        protected abstract MauiApp CreateMauiApp();

        public virtual void OnCreate()
        {
            IPlatformApplication.Current = this;
            Services = CreateMauiApp().Services;
            Application = Services.GetRequiredService<IApplication>();
        }
    }

    public class MauiAppCompatActivity
    {
        public IWindow? Window { get; private set; }

        // The device calls this as Android calls Activity.OnCreate on the launcher activity.
        public virtual void OnCreate(IMauiContext context) =>
            Window = MauiApplication.Current.Application.CreateWindow(new ActivationState(context));
    }
}
