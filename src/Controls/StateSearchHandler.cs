/*
 * Filters a bound list of states by name as the query changes and navigates to a configured page
 * with the selected state. States feeds OnQueryChanged, which replaces ItemsSource on each change,
 * while SelectedItemNavigationTarget sets the route taken by OnItemSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.ViewModels;
using NorroLor;

namespace Dorrimex.Maui.Controls;
    public class StateSearchHandler : SearchHandler
    {
    public static readonly BindableProperty StatesProperty =
        BindableProperty.Create(
            propertyName: nameof(States),
            returnType: typeof(List<State>),
            declaringType: typeof(List<State>),
            defaultValue: default(List<State>));

    public List<State> States
    {
        get => (List<State>)GetValue(StatesProperty);
        set => SetValue(StatesProperty, value);
    }

    public Type SelectedItemNavigationTarget { get; set; }

    protected override void OnQueryChanged(string oldValue, string newValue)
    {
        base.OnQueryChanged(oldValue, newValue);

        // Whitespace-only or empty text yields no suggestions.
        if (string.IsNullOrWhiteSpace(newValue))
        {
            ItemsSource = null;
        }
        else
        {
            // The match ignores case and may fall anywhere in the name; "new" finds "New York" and
            // "Renewal".
            ItemsSource = States.Where(c => c.Name.Contains(newValue, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
        }
    }

    protected override async void OnItemSelected(object item)
    {
        base.OnItemSelected(item);

        Dictionary<string, object> pairs = new Dictionary<string, object>();
        // The state is passed on under the key "State".
        pairs[nameof(State)] = item as State;
        // Uses the simple type name as the route, so namespace is not part of it.
        await Shell.Current.GoToAsync(SelectedItemNavigationTarget.Name, pairs);
    }
}
