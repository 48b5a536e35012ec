// Stands in for Syncfusion.Maui.Charts: SfCartesianChart, its axes and ColumnSeries in the series hierarchy the pages cast to.
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.Charts
{
    /// <summary>
    /// Only axes and series exist here; Syncfusion's chart also has Title, Legend and more
    /// settings.
    /// </summary>
    [ContentProperty(nameof(Series))]
    public class SfCartesianChart : View
    {
        public ObservableCollection<ChartAxis> XAxes { get; } = new();
        public ObservableCollection<ChartAxis> YAxes { get; } = new();
        public ObservableCollection<CartesianSeries> Series { get; } = new();
    }

    public abstract class ChartAxis : Element { }

    public class CategoryAxis : ChartAxis { }

    public class NumericalAxis : ChartAxis
    {
        public int MinorTicksPerInterval { get; set; }
    }

    public abstract class ChartSeries : Element
    {
        public object? ItemsSource { get; set; }
        public string? XBindingPath { get; set; }
        public bool EnableTooltip { get; set; }
    }

    public abstract class CartesianSeries : ChartSeries
    {
        public string? Label { get; set; }
    }

    public abstract class XYDataSeries : CartesianSeries
    {
        public string? YBindingPath { get; set; }
    }

    public class ColumnSeries : XYDataSeries { }
}
