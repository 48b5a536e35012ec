// Stands in for CommunityToolkit.Maui: UseMauiCommunityToolkit and the v1 Popup API (ShowPopup, ShowPopupAsync, Close).
namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
    }
}

namespace CommunityToolkit.Maui.Views
{
    /// <summary>On a phone it floats over the page; here the shown popup is Current, for the device stand-in to render and close.</summary>
    public class Popup : ContentView
    {
        TaskCompletionSource<object?>? result;

        public static Popup? Current { get; private set; }

        public Size Size { get; set; }

        internal Task<object?> Open()
        {
            result = new TaskCompletionSource<object?>();
            Current = this;
            return result.Task;
        }

        public void Close(object? result = null)
        {
            if (Current == this) Current = null;
            this.result?.TrySetResult(result);
        }
    }

    public static class PopupExtensions
    {
        public static void ShowPopup(this Page page, Popup popup) => popup.Open();

        public static Task<object?> ShowPopupAsync(this Page page, Popup popup) => popup.Open();
    }
}

namespace CommunityToolkit.Maui.Core
{
    // Imported by a page; nothing of it is used.
    internal static class Anchor { }
}

namespace CommunityToolkit.Maui.Core.Extensions
{
    // Imported by a page; nothing of it is used.
    internal static class Anchor { }
}

namespace CommunityToolkit.Maui.Alerts
{
    // Imported by pages; nothing of it is used.
    internal static class Anchor { }
}

namespace CommunityToolkit.Maui.Converters
{
    // Imported by a page; nothing of it is used.
    internal static class Anchor { }
}

namespace CommunityToolkit.Maui.Storage
{
    // Imported by a page; nothing of it is used.
    internal static class Anchor { }
}

namespace CommunityToolkit.Maui.ApplicationModel
{
    // Imported by a page; nothing of it is used.
    internal static class Anchor { }
}
