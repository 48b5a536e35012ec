// Stands in for Syncfusion.Maui.Buttons: SfButton and SfCheckBox.
namespace Syncfusion.Maui.Buttons
{
    public class SfButton : Button { }

    public class StateChangedEventArgs(bool? isChecked) : EventArgs
    {
        public bool? IsChecked { get; } = isChecked;
    }

    /// <summary>A labelled check box; a change of IsChecked, from code too, raises StateChanged.</summary>
    public class SfCheckBox : View
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool?), typeof(SfCheckBox), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfCheckBox)b).StateChanged?.Invoke(b, new((bool?)n)));

        public bool? IsChecked { get => (bool?)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public string? Text { get; set; }
        public Color? CheckedColor { get; set; }
        public event EventHandler<StateChangedEventArgs>? StateChanged;
    }
}
