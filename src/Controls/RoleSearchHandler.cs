/*
 * Offers role suggestions whose Name contains the query and navigates to a target page with the
 * selected role once one is tapped. The bound Roles list is searched afresh on each query change,
 * and SelectedItemNavigationTarget supplies the route name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.ViewModels;
using NorroLor;

namespace Dorrimex.Maui.Controls;
    public class RoleSearchHandler : SearchHandler
    {
    public static readonly BindableProperty RolesProperty =
        BindableProperty.Create(
            propertyName: nameof(Roles),
            returnType: typeof(List<Role>),
            declaringType: typeof(List<Role>),
            defaultValue: default(List<Role>));

    public List<Role> Roles
    {
        get => (List<Role>)GetValue(RolesProperty);
        set => SetValue(RolesProperty, value);
    }

    public Type SelectedItemNavigationTarget { get; set; }

    protected override void OnQueryChanged(string oldValue, string newValue)
    {
        base.OnQueryChanged(oldValue, newValue);

        // Empty or whitespace-only input removes all suggestions.
        if (string.IsNullOrWhiteSpace(newValue))
        {
            ItemsSource = null;
        }
        else
        {
            // Matching is a case-insensitive substring test; "adm" matches "Admin" and "Sysadmin".
            ItemsSource = Roles.Where(c => c.Name.Contains(newValue, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
        }
    }

    protected override async void OnItemSelected(object item)
    {
        base.OnItemSelected(item);

        Dictionary<string, object> pairs = new Dictionary<string, object>();
        // The role is handed on under the key "Role"; a non-Role item becomes null.
        pairs[nameof(Role)] = item as Role;
        // The route is the target type's simple Name.
        await Shell.Current.GoToAsync(SelectedItemNavigationTarget.Name, pairs);
    }
}
