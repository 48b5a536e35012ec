/*
 * Shell search handler over a two-way bound list of cancellation reasons. Each query change
 * narrows the suggestions to reasons whose names contain the typed text. Picking one navigates to
 * the route named by SelectedItemNavigationTarget and passes the chosen reason as a parameter.
 * Both the list and the target type must be set before the user types or picks.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;

namespace Dorrimex.Maui.Controls
{
    public class CancellationReasonSearchHandler : SearchHandler
    {
        public static readonly BindableProperty CancellationReasonsProperty =
            BindableProperty.Create("CancellationReasons", typeof(List<NorroLor.CancellationReason>), typeof(List<NorroLor.CancellationReason>), default(List<NorroLor.CancellationReason>), BindingMode.TwoWay);

        public List<NorroLor.CancellationReason> CancellationReasons
        {
            get => (List<NorroLor.CancellationReason>)GetValue(CancellationReasonsProperty);
            set => SetValue(CancellationReasonsProperty, value);
        }

        public System.Type SelectedItemNavigationTarget { get; set; }

        protected override void OnQueryChanged(string oldValue, string newValue)
        {
            base.OnQueryChanged(oldValue, newValue);
            if (string.IsNullOrWhiteSpace(newValue))
            {
                ItemsSource = null;
            }
            else
            {
                // The match ignores case under the current culture, so "late" matches "Too Late".
                // CancellationReasons must already be set, and each Name must be non-null, before
                // this filter runs.
                ItemsSource = CancellationReasons.Where(c => c.Name.Contains(newValue, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
            }
        }

        protected override async void OnItemSelected(object item)
        {
            base.OnItemSelected(item);

            var p = new Dictionary<string, object>()
            {
                ["CancellationReason"] = item as NorroLor.CancellationReason
            };

            // Only the type's short Name serves as the route. The target page reads the reason
            // under the key "CancellationReason", which holds null if the item was not a
            // CancellationReason.
            await Shell.Current.GoToAsync(SelectedItemNavigationTarget.Name, p);
        }
    }
}
