using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.ViewModels;
using NorroLor;
using Syncfusion.Maui.Scheduler;

namespace Dorrimex.Maui.Views.Customer
{
    public partial class CustomerDetailPage : ContentPage
    {
        public CustomerDetailPage(int customerId)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both refresh views bind the same IsRefreshing, so pulling either list shows the spinner
        /// on both.
        /// </summary>
        private void InitializeComponent()
        {
            this.SetBinding(TitleProperty, "Title");

            var genderPicker = new Picker();
            genderPicker.SetBinding(Picker.ItemsSourceProperty, "Genders");

            var maritalStatusPicker = new Picker();
            maritalStatusPicker.SetBinding(Picker.ItemsSourceProperty, "MaritalStatus");

            var messageTypePicker = new Picker();
            messageTypePicker.SetBinding(Picker.ItemsSourceProperty, "MessageTypes");

            var cityPicker = new Picker();
            cityPicker.SetBinding(Picker.ItemsSourceProperty, "Cities");

            var details = new VerticalStackLayout
            {
                Children =
                {
                    CreateEntry("Customer.Name"),
                    CreateEntry("Customer.Id"),
                    CreateEntry("Customer.Email"),
                    CreateEntry("Customer.Mobile"),
                    CreateEntry("Customer.Phone"),
                    genderPicker,
                    maritalStatusPicker,
                    messageTypePicker,
                    CreateEntry("Customer.Address"),
                    CreateEntry("Customer.Address2"),
                    cityPicker,
                    CreateEntry("Customer.ZipCode")
                }
            };

            var notesList = new CollectionView();
            notesList.SetBinding(ItemsView.ItemsSourceProperty, "CustomerNotes");

            var notesRefreshView = new RefreshView { Content = notesList };
            notesRefreshView.SetBinding(RefreshView.CommandProperty, "RefreshNotesCommand");
            notesRefreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");

            var petsList = new CollectionView();
            petsList.SetBinding(ItemsView.ItemsSourceProperty, "Pets");

            var petsRefreshView = new RefreshView { Content = petsList };
            petsRefreshView.SetBinding(RefreshView.CommandProperty, "RefreshPetsCommand");
            petsRefreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");

            var grid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            grid.Add(details, 0, 0);
            grid.Add(notesRefreshView, 0, 1);
            grid.Add(petsRefreshView, 0, 2);

            Content = grid;
        }

        private static Entry CreateEntry(string path)
        {
            var entry = new Entry();
            // Path resolves against the BindingContext; Entry text binds two-way by default, so
            // edits write back.
            entry.SetBinding(Entry.TextProperty, path);
            return entry;
        }
    }
}
