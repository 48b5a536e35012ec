/*
 * Backs a MAUI content page whose layout comes entirely from its XAML markup.
 */
using Microsoft.Maui.Controls;

namespace Dorrimex.Maui.Views.About
{
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            InitializeComponent();
        }
    }
}
