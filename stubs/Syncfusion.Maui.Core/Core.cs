// Stands in for Syncfusion.Maui.Core: SfBusyIndicator, SfTextInputLayout and ConfigureSyncfusionCore.
namespace Syncfusion.Maui.Core
{
    public enum AnimationType { CircularMaterial, LinearMaterial }

    public enum ViewPosition { Inside, Outside }

    public enum ContainerType { Filled }

    public class SfBusyIndicator : ActivityIndicator
    {
        public Color IndicatorColor { get => Color; set => Color = value; }
        public AnimationType AnimationType { get; set; }
    }

    /// <summary>Hosts its input view and, beside it, the trailing view, so both are in the visual tree.</summary>
    [ContentProperty(nameof(Content))]
    public class SfTextInputLayout : Grid
    {
        View? content, trailingView;

        public SfTextInputLayout() => ColumnDefinitions = new(new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto));

        public string? Hint { get; set; }
        public View? Content { get => content; set => Place(ref content, value, 0); }
        public View? TrailingView { get => trailingView; set => Place(ref trailingView, value, 1); }
        public ViewPosition TrailingViewPosition { get; set; }
        public ContainerType ContainerType { get; set; }
        public Brush? ContainerBackground { get; set; }

        void Place(ref View? field, View? value, int column)
        {
            if (field != null) Children.Remove(field);
            field = value;
            if (value != null) this.Add(value, column);
        }
    }
}

namespace Syncfusion.Maui.Core.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder ConfigureSyncfusionCore(this MauiAppBuilder builder) => builder;
    }
}

namespace Syncfusion.Maui.Core.Carousel
{
    // Imported by a page; nothing of it is used.
    internal static class Anchor { }
}

namespace Syncfusion.Data
{
    // Imported by a page; nothing of it is used.
    internal static class Anchor { }
}
