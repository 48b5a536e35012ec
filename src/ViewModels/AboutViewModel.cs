/*
 * Backs the About screen by setting a localized title and exposing six commands. Each command
 * hands a fixed web address or mail link to the platform launcher.
 */
using System.Windows.Input;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel()
        {
            Title = AppResources.About;
            OpenHelpCommand = new Command(() =>
            {
                // The task from Launcher.OpenAsync is discarded with _, so the command returns
                // without waiting for the browser or mail app and gives no result back to the
                // binding.
                _ = Launcher.OpenAsync(new Uri("https://www.vendor.example/Dorrimex/help"));
            });
            OpenPrivacyCommand = new Command(() =>
            {
                _ = Launcher.OpenAsync(new Uri("https://www.vendor.example/documents/privacy"));
            });
            OpenTermsCommand = new Command(() =>
            {
                _ = Launcher.OpenAsync(new Uri("https://www.vendor.example/documents/terms"));
            });
            OpenWebsiteCommand = new Command(() =>
            {
                _ = Launcher.OpenAsync(new Uri("https://www.vendor.example"));
            });
            OpenSupportCommand = new Command(() =>
            {
                // The recipient is passed as a to field after the question mark rather than before
                // it, and the two mail commands differ only in that address.
                _ = Launcher.OpenAsync(new Uri("mailto:?to=support@vendor.example"));
            });
            OpenEmailCommand = new Command(() =>
            {
                _ = Launcher.OpenAsync(new Uri("mailto:?to=contact@vendor.example"));
            });
        }

        /// <summary>
        /// Every command is built once in the constructor and these properties are get-only, so
        /// bound controls keep the same instances for the view model's lifetime.
        /// </summary>
        public ICommand OpenHelpCommand { get; }
        public ICommand OpenPrivacyCommand { get; }
        public ICommand OpenTermsCommand { get; }
        public ICommand OpenWebsiteCommand { get; }
        public ICommand OpenSupportCommand { get; }
        public ICommand OpenEmailCommand { get; }
    }
}
