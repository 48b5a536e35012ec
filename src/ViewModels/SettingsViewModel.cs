/*
 * View model for the settings page; it only sets the localized title.
 */
namespace Dorrimex.Maui.ViewModels
{
    public class SettingsViewModel : BaseViewModel
    {
        public SettingsViewModel()
        {
            Title = Resources.Strings.AppResources.Settings;
        }
    }
}
