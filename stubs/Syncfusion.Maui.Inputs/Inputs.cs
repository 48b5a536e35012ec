// Stands in for Syncfusion.Maui.Inputs: SfComboBox, SfAutocomplete, SfNumericEntry and their event args.
using System.Collections;

namespace Syncfusion.Maui.Inputs
{
    public enum ComboBoxTextSearchMode { StartsWith, Contains }

    public enum AutocompleteTextSearchMode { StartsWith, Contains }

    public enum NumericEntryUpDownPlacementMode { Hidden, Inline, InlineVertical }

    public class SelectionChangedEventArgs(IReadOnlyList<object> addedItems, IReadOnlyList<object> removedItems) : EventArgs
    {
        public IReadOnlyList<object> AddedItems { get; } = addedItems;
        public IReadOnlyList<object> RemovedItems { get; } = removedItems;
    }

    public class NumericEntryValueChangedEventArgs(double? newValue, double? oldValue) : EventArgs
    {
        public double? NewValue { get; } = newValue;
        public double? OldValue { get; } = oldValue;
    }

    /// <summary>A list to pick one item from; a change of SelectedItem, from code too, raises SelectionChanged and sets Text.</summary>
    public abstract class DropDownListBase : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(DropDownListBase));
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(DropDownListBase), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((DropDownListBase)b).OnSelectedItemChanged(o, n));

        public IEnumerable? ItemsSource { get => (IEnumerable?)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object? SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public string? DisplayMemberPath { get; set; }
        public string? TextMemberPath { get; set; }
        public double MaxDropDownHeight { get; set; }

        string text = string.Empty;

        /// <summary>The shown text; typed into an editable combo box (then Enter) it selects the first item it matches, or none.</summary>
        public string Text
        {
            get => text;
            set
            {
                text = value;
                // Only an editable SfComboBox acts on typed text here; an SfAutocomplete just
                // stores it and filters no suggestions, unlike Syncfusion's, which filters its
                // list as the user types.
                if (this is SfComboBox { IsEditable: true } box && value != "" && !Equals(TextOf(SelectedItem), value))
                {
                    SelectedItem = ItemsSource?.Cast<object>().FirstOrDefault(i => TextOf(i) is { } t && (box.TextSearchMode == ComboBoxTextSearchMode.Contains
                        ? t.Contains(value, StringComparison.OrdinalIgnoreCase) : t.StartsWith(value, StringComparison.OrdinalIgnoreCase)));
                    text = TextOf(SelectedItem) ?? value;
                }
            }
        }
        public event EventHandler<SelectionChangedEventArgs>? SelectionChanged;

        string? TextOf(object? item) => ((TextMemberPath ?? DisplayMemberPath) is { } path ? item?.GetType().GetProperty(path)?.GetValue(item) : item)?.ToString();

        void OnSelectedItemChanged(object? oldItem, object? newItem)
        {
            text = TextOf(newItem) ?? string.Empty;
            SelectionChanged?.Invoke(this, new(newItem == null ? [] : [newItem], oldItem == null ? [] : [oldItem]));
        }
    }

    public class SfComboBox : DropDownListBase
    {
        public bool IsEditable { get; set; }
        public ComboBoxTextSearchMode TextSearchMode { get; set; }
    }

    public class SfAutocomplete : DropDownListBase
    {
        public AutocompleteTextSearchMode TextSearchMode { get; set; }
    }

    /// <summary>A number field; a change of Value, from code too, raises ValueChanged.</summary>
    public class SfNumericEntry : View
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double?), typeof(SfNumericEntry), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfNumericEntry)b).ValueChanged?.Invoke(b, new((double?)n, (double?)o)));

        public double? Value { get => (double?)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public string? CustomFormat { get; set; }
        public bool ShowClearButton { get; set; }
        public NumericEntryUpDownPlacementMode UpDownPlacementMode { get; set; }
        /// <summary>
        /// Minimum and Maximum are only stored: Value is not kept within them here, unlike
        /// Syncfusion's numeric entry, which holds its value inside the range.
        /// </summary>
        public double Minimum { get; set; } = double.MinValue;
        public double Maximum { get; set; } = double.MaxValue;
        public event EventHandler<NumericEntryValueChangedEventArgs>? ValueChanged;
    }
}
