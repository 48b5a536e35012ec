/*
 * Offers city suggestions in a Shell search box by filtering the bound Cities list on each query
 * change. When a city is chosen, it navigates to the route named after
 * SelectedItemNavigationTarget. The filter runs against the whole list every time, so the results
 * do not depend on earlier queries.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;

namespace Dorrimex.Maui.Controls
{
    public class CitySearchHandler : SearchHandler
    {
        public static readonly BindableProperty CitiesProperty =
            BindableProperty.Create("Cities", typeof(List<NorroLor.City>), typeof(List<NorroLor.City>), default(List<NorroLor.City>), BindingMode.TwoWay);

        public List<NorroLor.City> Cities
        {
            get => (List<NorroLor.City>)GetValue(CitiesProperty);
            set => SetValue(CitiesProperty, value);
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
                ItemsSource = Cities.Where(c => c.Name.Contains(newValue, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
            }
        }

        protected override async void OnItemSelected(object item)
        {
            base.OnItemSelected(item);

            var p = new Dictionary<string, object>()
            {
                ["City"] = item as NorroLor.City
            };

            // The receiving page gets the city under the key "City", or null through the as cast
            // if the item was not a City.
            await Shell.Current.GoToAsync(SelectedItemNavigationTarget.Name, p);
        }
    }
}
