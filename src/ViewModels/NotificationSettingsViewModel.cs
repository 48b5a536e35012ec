/*
 * Loads the notification types for the notification settings page from the local JSON file into
 * NotificationTypes. It raises a change notice so bound views refresh. The title is set once, in
 * the constructor.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;



namespace Dorrimex.Maui.ViewModels
{
    public class NotificationSettingsViewModel : BaseViewModel
    {
        #region Properties
        public List<NotificationType> NotificationTypes { get; set; }
        #endregion

        #region Constructor
        public NotificationSettingsViewModel()
        {
            Title = AppResources.NotificationSettings;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only active types flagged IsDorrimex for the current culture are listed.
        /// </summary>
        public bool GetData()
        {
            try
            {
                // The list is rebuilt on every call; errors are rethrown, so true is the only
                // value returned.
                NotificationTypes = [.. JsonFileService.LoadNotificationType().Where(p => p.IsDorrimex == true && p.Culture==AppResources.CultureApp && p.IsActive == true)];
                OnPropertyChanged(nameof(NotificationTypes));
                return true;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
