/*
 * Narrows a bound supplier list to names containing the typed text and, when a supplier is chosen,
 * navigates to the page named by SelectedItemNavigationTarget with that supplier attached. The
 * Suppliers property must hold a list before a non-blank query arrives, since OnQueryChanged
 * filters it directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.ViewModels;
using NorroLor;

namespace Dorrimex.Maui.Controls;
    public class SupplierSearchHandler : SearchHandler
    {
    public static readonly BindableProperty SuppliersProperty =
        BindableProperty.Create(
            propertyName: nameof(Suppliers),
            returnType: typeof(List<Supplier>),
            declaringType: typeof(List<Supplier>),
            defaultValue: default(List<Supplier>));

    public List<Supplier> Suppliers
    {
        get => (List<Supplier>)GetValue(SuppliersProperty);
        set => SetValue(SuppliersProperty, value);
    }

    public Type SelectedItemNavigationTarget { get; set; }

    protected override void OnQueryChanged(string oldValue, string newValue)
    {
        base.OnQueryChanged(oldValue, newValue);

        // An empty or whitespace-only query clears the results.
        if (string.IsNullOrWhiteSpace(newValue))
        {
            ItemsSource = null;
        }
        else
        {
            // Case-insensitive substring filter on Name; "feed" keeps "Pet Feed Co" and
            // "FEEDWELL".
            ItemsSource = Suppliers.Where(c => c.Name.Contains(newValue, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
        }
    }

    protected override async void OnItemSelected(object item)
    {
        base.OnItemSelected(item);

        Dictionary<string, object> pairs = new Dictionary<string, object>();
        // The supplier is passed under the key "Supplier"; another item type becomes null.
        pairs[nameof(Supplier)] = item as Supplier;
        // Routes by the target type's simple Name.
        await Shell.Current.GoToAsync(SelectedItemNavigationTarget.Name, pairs);
    }
}
