/*
 * Discount picker for a Shell search bar. The query filters the bound Discounts list by name, and
 * the chosen discount is handed to the page whose route matches the type name of
 * SelectedItemNavigationTarget.
 */
using NorroLor;
using Microsoft.Maui.Controls;
using System.Collections.Generic;
using System.Linq;

namespace Dorrimex.Maui.Controls
{
    public class DiscountSearchHandler : SearchHandler
    {
        public static readonly BindableProperty DiscountsProperty =
            BindableProperty.Create("Discounts", typeof(List<Discount>), typeof(List<Discount>), default(List<Discount>), BindingMode.TwoWay);

        public List<Discount> Discounts
        {
            get => (List<Discount>)GetValue(DiscountsProperty);
            set => SetValue(DiscountsProperty, value);
        }

        public System.Type SelectedItemNavigationTarget { get; set; }

        protected override void OnQueryChanged(string oldValue, string newValue)
        {
            base.OnQueryChanged(oldValue, newValue);
            // Text that is only whitespace counts as empty and clears ItemsSource. No suggestions
            // show until a visible character is typed.
            if (string.IsNullOrWhiteSpace(newValue))
            {
                ItemsSource = null;
            }
            else
            {
                ItemsSource = Discounts.Where(c => c.Name.Contains(newValue, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
            }
        }

        protected override async void OnItemSelected(object item)
        {
            base.OnItemSelected(item);

            var p = new Dictionary<string, object>()
            {
                ["Discount"] = item as Discount
            };

            // The discount is passed under the key "Discount". An item that is not a Discount
            // arrives there as null through the as cast.
            await Shell.Current.GoToAsync(SelectedItemNavigationTarget.Name, p);
        }
    }
}
