/*
 * Searches a bound list of services by name as the user types and, on selection, navigates to a
 * configured page with the chosen service as a parameter. Services supplies the candidates to
 * OnQueryChanged, and SelectedItemNavigationTarget gives OnItemSelected its route, so each must be
 * set before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.ViewModels;
using NorroLor;

namespace Dorrimex.Maui.Controls;
    public class ServiceSearchHandler : SearchHandler
    {
    public static readonly BindableProperty ServicesProperty =
        BindableProperty.Create(
            propertyName: nameof(Services),
            returnType: typeof(List<Service>),
            declaringType: typeof(List<Service>),
            defaultValue: default(List<Service>));

    public List<Service> Services
    {
        get => (List<Service>)GetValue(ServicesProperty);
        set => SetValue(ServicesProperty, value);
    }

    public Type SelectedItemNavigationTarget { get; set; }

    protected override void OnQueryChanged(string oldValue, string newValue)
    {
        base.OnQueryChanged(oldValue, newValue);

        // Blank input clears ItemsSource rather than matching everything.
        if (string.IsNullOrWhiteSpace(newValue))
        {
            ItemsSource = null;
        }
        else
        {
            // Current-culture, case-insensitive containment on Name; "groom" keeps "Full Grooming"
            // and "Groom Lite".
            ItemsSource = Services.Where(c => c.Name.Contains(newValue, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
        }
    }

    protected override async void OnItemSelected(object item)
    {
        base.OnItemSelected(item);

        Dictionary<string, object> pairs = new Dictionary<string, object>();
        // The chosen service is passed under the key "Service".
        pairs[nameof(Service)] = item as Service;
        // Navigation targets the type's simple name as a route.
        await Shell.Current.GoToAsync(SelectedItemNavigationTarget.Name, pairs);
    }
}
