/*
 * Filters the bound Customers list by name as the Shell search text changes. On selection, it goes
 * to the route named by SelectedItemNavigationTarget and carries the chosen customer in the
 * parameter dictionary.
 */
using NorroLor;
using Microsoft.Maui.Controls;
using System.Collections.Generic;
using System.Linq;

namespace Dorrimex.Maui.Controls
{
    public class CustomerSearchHandler : SearchHandler
    {
        public static readonly BindableProperty CustomersProperty =
            BindableProperty.Create("Customers", typeof(List<Customer>), typeof(List<Customer>), default(List<Customer>), BindingMode.TwoWay);

        public List<Customer> Customers
        {
            get => (List<Customer>)GetValue(CustomersProperty);
            set => SetValue(CustomersProperty, value);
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
                // A fresh list is built on each change, so the suggestions follow only the current
                // query. Each customer's Name must be non-null for Contains to run, and the match
                // ignores case under the current culture.
                ItemsSource = Customers.Where(c => c.Name.Contains(newValue, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
            }
        }

        protected override async void OnItemSelected(object item)
        {
            base.OnItemSelected(item);

            var p = new Dictionary<string, object>()
            {
                ["Customer"] = item as Customer
            };

            // The target type's simple Name must be registered as a Shell route. The destination
            // reads the customer under the key "Customer".
            await Shell.Current.GoToAsync(SelectedItemNavigationTarget.Name, p);
        }
    }
}
