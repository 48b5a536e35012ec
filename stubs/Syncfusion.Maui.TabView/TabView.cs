// Stands in for Syncfusion.Maui.TabView: the tab view lays its items one under another, each hosting its content.
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.TabView
{
    [ContentProperty(nameof(Items))]
    public class SfTabView : VerticalStackLayout
    {
        public SfTabView() => Items.CollectionChanged += (s, e) =>
        {
            foreach (SfTabItem item in e.OldItems ?? Array.Empty<SfTabItem>()) Children.Remove(item);
            foreach (SfTabItem item in e.NewItems ?? Array.Empty<SfTabItem>()) Children.Add(item);
        };

        public ObservableCollection<SfTabItem> Items { get; } = new();
        public Brush? IndicatorBackground { get; set; }
    }

    public class SfTabItem : ContentView
    {
        public string? Header { get; set; }
    }
}
