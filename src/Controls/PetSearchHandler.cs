/*
 * Suggests pets whose Name contains the search text and, on selection, navigates to the page named
 * by SelectedItemNavigationTarget with the pet attached. The Pets property feeds the filter, and
 * the result replaces ItemsSource on every query change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.ViewModels;
using NorroLor;

namespace Dorrimex.Maui.Controls;
    public class PetSearchHandler : SearchHandler
    {
    public static readonly BindableProperty PetsProperty =
        BindableProperty.Create(
            propertyName: nameof(Pets),
            returnType: typeof(List<Pet>),
            declaringType: typeof(List<Pet>),
            defaultValue: default(List<Pet>));

    public List<Pet> Pets
    {
        get => (List<Pet>)GetValue(PetsProperty);
        set => SetValue(PetsProperty, value);
    }

    public Type SelectedItemNavigationTarget { get; set; }

    protected override void OnQueryChanged(string oldValue, string newValue)
    {
        base.OnQueryChanged(oldValue, newValue);

        // Clearing the box, or typing only spaces, sets ItemsSource to null so no suggestions
        // show.
        if (string.IsNullOrWhiteSpace(newValue))
        {
            ItemsSource = null;
        }
        else
        {
            // The match ignores case under the current culture and finds the query anywhere in the
            // name; "rex" matches "Rex" and "T-Rex".
            ItemsSource = Pets.Where(c => c.Name.Contains(newValue, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
        }
    }

    protected override async void OnItemSelected(object item)
    {
        base.OnItemSelected(item);

        Dictionary<string, object> pairs = new Dictionary<string, object>();
        // Stored under the key "Pet"; a non-Pet item would be passed as null.
        pairs[nameof(Pet)] = item as Pet;
        // Uses the simple type name as the route.
        await Shell.Current.GoToAsync(SelectedItemNavigationTarget.Name, pairs);
    }
}
