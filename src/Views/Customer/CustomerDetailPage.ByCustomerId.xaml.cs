/*
 * Loads the page's XAML layout and provides a helper that creates text entries bound to a property
 * path.
 */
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

        private static Entry CreateEntry(string path)
        {
            var entry = new Entry();
            // The path resolves against the entry's BindingContext, which it inherits from its
            // parent once added to a layout.
            entry.SetBinding(Entry.TextProperty, path);
            return entry;
        }
    }
}
