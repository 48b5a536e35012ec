/*
 * Filters a bound product list by name as the user types and, when a suggestion is chosen,
 * navigates to a target page passing that product. OnQueryChanged depends on Products being
 * assigned, and OnItemSelected depends on SelectedItemNavigationTarget, so both are set before
 * search begins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.ViewModels;
using NorroLor;

namespace Dorrimex.Maui.Controls;
    public class ProductSearchHandler : SearchHandler
    {
    public static readonly BindableProperty ProductsProperty =
        BindableProperty.Create(
            propertyName: nameof(Products),
            returnType: typeof(List<Product>),
            declaringType: typeof(List<Product>),
            defaultValue: default(List<Product>));

    public List<Product> Products
    {
        get => (List<Product>)GetValue(ProductsProperty);
        set => SetValue(ProductsProperty, value);
    }

    public Type SelectedItemNavigationTarget { get; set; }

    protected override void OnQueryChanged(string oldValue, string newValue)
    {
        base.OnQueryChanged(oldValue, newValue);

        // A whitespace-only query counts as empty and clears the results.
        if (string.IsNullOrWhiteSpace(newValue))
        {
            ItemsSource = null;
        }
        else
        {
            // A fresh list is built per query; "pro" under case-insensitive matching keeps "Pro
            // Shampoo" and "Approval Kit".
            ItemsSource = Products.Where(c => c.Name.Contains(newValue, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
        }
    }

    protected override async void OnItemSelected(object item)
    {
        base.OnItemSelected(item);

        Dictionary<string, object> pairs = new Dictionary<string, object>();
        // The product is passed under the key "Product".
        pairs[nameof(Product)] = item as Product;
        // Navigates by the target type's Name alone.
        await Shell.Current.GoToAsync(SelectedItemNavigationTarget.Name, pairs);
    }
}
