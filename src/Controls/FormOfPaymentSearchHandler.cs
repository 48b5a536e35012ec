/*
 * Filters a bound list of payment forms as the user types into a Shell search box and, once one is
 * picked, navigates to another page carrying the chosen object. OnQueryChanged rebuilds
 * ItemsSource from FormOfPayments on each query change, and OnItemSelected uses
 * SelectedItemNavigationTarget as the route, so both properties must be set before the search is
 * used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.ViewModels;
using NorroLor;

namespace Dorrimex.Maui.Controls;
    public class FormOfPaymentSearchHandler : SearchHandler
    {
    public static readonly BindableProperty FormOfPaymentsProperty =
        BindableProperty.Create(
            propertyName: nameof(FormOfPayments),
            returnType: typeof(List<FormOfPayment>),
            declaringType: typeof(List<FormOfPayment>),
            defaultValue: default(List<FormOfPayment>));

    public List<FormOfPayment> FormOfPayments
    {
        get => (List<FormOfPayment>)GetValue(FormOfPaymentsProperty);
        set => SetValue(FormOfPaymentsProperty, value);
    }

    public Type SelectedItemNavigationTarget { get; set; }

    protected override void OnQueryChanged(string oldValue, string newValue)
    {
        base.OnQueryChanged(oldValue, newValue);

        // Blank or whitespace-only text clears the suggestions instead of listing every item.
        if (string.IsNullOrWhiteSpace(newValue))
        {
            ItemsSource = null;
        }
        else
        {
            // Case-insensitive substring match on Name under the current culture; for example the
            // query "card" keeps "Credit Card" but drops "Cash".
            ItemsSource = FormOfPayments.Where(c => c.Name.Contains(newValue, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
        }
    }

    protected override async void OnItemSelected(object item)
    {
        base.OnItemSelected(item);

        Dictionary<string, object> pairs = new Dictionary<string, object>();
        // The selection is passed under the key "FormOfPayment"; an item of another type is stored
        // as null.
        pairs[nameof(FormOfPayment)] = item as FormOfPayment;
        // The route is just the simple name of the target type, with no namespace.
        await Shell.Current.GoToAsync(SelectedItemNavigationTarget.Name, pairs);
    }
}
