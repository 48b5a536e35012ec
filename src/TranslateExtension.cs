/*
 * Provides a XAML markup extension that resolves its Text as a key in the app's compiled string
 * resources. A single ResourceManager is created lazily on first lookup and shared by all
 * instances.
 */
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Dorrimex.Maui;

[ContentProperty(nameof(Text))]
public class TranslateExtension : IMarkupExtension
{
    private static readonly Lazy<ResourceManager> ResMgr = new Lazy<ResourceManager>(
        () => new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly));

    private readonly CultureInfo? ci = null;
    private const string ResourceId = "Dorrimex.Maui.Resources.Strings.AppResources";

    public string Text { get; set; }

    /// <summary>
    /// The culture is captured only on iOS and Android; elsewhere ci stays null and GetString falls
    /// back to the current UI culture.
    /// </summary>
    public TranslateExtension()
    {
        // The following conditional defines our ability to switch between languages.
        if (DeviceInfo.Platform == DevicePlatform.iOS || DeviceInfo.Platform == DevicePlatform.Android)
        {
            ci = Localize.GetCurrentCultureInfo();
        }
    }

    public object ProvideValue(IServiceProvider serviceProvider)
    {
        // A null key yields an empty string instead of a lookup.
        if (Text == null)
            return string.Empty;

        // A missing key throws, and the message names the key, the resource set and the culture.
        return ResMgr.Value.GetString(Text, ci) ??
            throw new ArgumentException(
                $"Key '{Text}' was not found in resources '{ResourceId}' for culture '{ci?.Name}'.");
    }
}

public class Resource : _Microsoft.Android.Resource.Designer.ResourceConstant
{
}
