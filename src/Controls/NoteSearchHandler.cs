/*
 * Narrows a bound list of notes to those whose Message contains the typed query, then opens
 * another Shell page with the picked note as a navigation parameter. Notes supplies the data for
 * OnQueryChanged, and SelectedItemNavigationTarget names the route used by OnItemSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.ViewModels;
using NorroLor;

namespace Dorrimex.Maui.Controls;
    public class NoteSearchHandler : SearchHandler
    {
    public static readonly BindableProperty NotesProperty =
        BindableProperty.Create(
            propertyName: nameof(Notes),
            returnType: typeof(List<Note>),
            declaringType: typeof(List<Note>),
            defaultValue: default(List<Note>));

    public List<Note> Notes
    {
        get => (List<Note>)GetValue(NotesProperty);
        set => SetValue(NotesProperty, value);
    }

    /// <summary>
    /// Its Name is the route used by GoToAsync, so it must be set before an item is selected.
    /// </summary>
    public Type SelectedItemNavigationTarget { get; set; }

    protected override void OnQueryChanged(string oldValue, string newValue)
    {
        base.OnQueryChanged(oldValue, newValue);

        // An empty or whitespace-only query hides the suggestion list.
        if (string.IsNullOrWhiteSpace(newValue))
        {
            ItemsSource = null;
        }
        else
        {
            // Unlike the other handlers, this one matches on Message rather than Name; "meet"
            // finds "Meeting at noon" regardless of case.
            ItemsSource = Notes.Where(c => c.Message.Contains(newValue, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
        }
    }

    protected override async void OnItemSelected(object item)
    {
        base.OnItemSelected(item);

        Dictionary<string, object> pairs = new Dictionary<string, object>();
        // The selected note travels under the key "Note".
        pairs[nameof(Note)] = item as Note;
        await Shell.Current.GoToAsync(SelectedItemNavigationTarget.Name, pairs);
    }
}
