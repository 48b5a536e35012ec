/*
 * Lets the user search staff members by name and, when one is picked, opens another Shell page
 * carrying that staff member. The Staff property is the data source for OnQueryChanged, and
 * SelectedItemNavigationTarget names the page OnItemSelected navigates to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.ViewModels;
using NorroLor;

namespace Dorrimex.Maui.Controls;
    public class StaffSearchHandler : SearchHandler
    {
    public static readonly BindableProperty StaffProperty =
        BindableProperty.Create(
            propertyName: nameof(Staff),
            returnType: typeof(List<Staff>),
            declaringType: typeof(List<Staff>),
            defaultValue: default(List<Staff>));

    public List<Staff> Staff
    {
        get => (List<Staff>)GetValue(StaffProperty);
        set => SetValue(StaffProperty, value);
    }

    public Type SelectedItemNavigationTarget { get; set; }

    protected override void OnQueryChanged(string oldValue, string newValue)
    {
        base.OnQueryChanged(oldValue, newValue);

        // Text that is empty or only spaces empties the suggestion list.
        if (string.IsNullOrWhiteSpace(newValue))
        {
            ItemsSource = null;
        }
        else
        {
            // A new list is built each time by case-insensitive substring match on Name; "ann"
            // matches "Anna" and "Joanne".
            ItemsSource = Staff.Where(c => c.Name.Contains(newValue, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
        }
    }

    protected override async void OnItemSelected(object item)
    {
        base.OnItemSelected(item);

        Dictionary<string, object> pairs = new Dictionary<string, object>();
        // The key is "Staff"; an item that is not a Staff object is stored as null.
        pairs[nameof(Staff)] = item as Staff;
        // The target type's Name is used directly as the route.
        await Shell.Current.GoToAsync(SelectedItemNavigationTarget.Name, pairs);
    }
}
