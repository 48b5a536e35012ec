/*
 * Loads and saves the company's calendar settings through the web API, and fills the reminder and
 * appointment-view choices from local JSON data filtered to the app's current culture. A page sets
 * Setting, for example from GetSetting. It then calls GetReminders and GetAppointmentViews to fill
 * the lists. After that, GetReminder and GetAppointmentView find the entries whose Oid matches the
 * defaults stored in Setting. Both lookups throw if their list or Setting has not been set yet.
 */
using NorroLor;

namespace Dorrimex.Maui.ViewModels
{
    public class CalendarSettingsViewModel : BaseViewModel
    {
        public CalendarSettingsViewModel()
        {
            Title = Resources.Strings.AppResources.CalendarSettings;
        }
        public List<Interval> DefaultReminders { get; set; }
        public List<AppointmentView> AppointmentViews { get; set; }
        public Setting Setting { get; set; }

        /// <summary>
        /// Se obtiene el registro de la configuración activo
        /// </summary>
        public static async Task<Setting> GetSetting()
        {
            try
            {
                ICollection<Setting> settings = await WebApiService.Client.GetSettingsAsync(AuthenticationService.AuthenticatedUser.Company, false);
                // Only the first record returned for the company is used; an empty collection
                // gives null.
                return settings.FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Actualiza la configuración actual
        /// </summary>
        public static async Task<bool> UpdateSettings(Setting setting)
        {
            try
            {
                // Stamps the record with the UTC save time and marks it as an update before the
                // PUT keyed by its Oid; API errors propagate unchanged, so true is the only value
                // returned.
                setting.RecordedOn = DateTime.UtcNow;
                setting.Operation = (int)DorleVo.Data.Enums.OperationTypeEnum.Update;
                await WebApiService.Client.PutSettingAsync(setting.Oid, setting);
                return true;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Obtiene los recordatorios
        /// </summary>
        public bool GetReminders()
        {
            try
            {
                var list = new List<Interval>();
                // Keeps only reminder entries for the current culture, ordered by name; any
                // failure returns false and leaves the previous DefaultReminders in place.
                list.AddRange(JsonFileService.LoadReminder()
                    .Where(p => p.Culture == Resources.Strings.AppResources.CultureApp 
                        && p.IsReminder)
                    .OrderBy(p => p.Name));
                DefaultReminders = list;
                // DefaultReminders is a plain auto-property, so bindings only see the new list
                // through this explicit notification.
                OnPropertyChanged(nameof(DefaultReminders));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Se obtiene el Recordatorio activo
        /// </summary>
        public Interval GetReminder()
        {
            try
            {
                // Returns null when no reminder's Oid equals Setting.DefaultReminder; throws if
                // GetReminders has not filled the list.
                return DefaultReminders.Where(p => p.Oid == Setting.DefaultReminder).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Se obtiene los diferentes tipos de vistas
        /// </summary>
        public bool GetAppointmentViews()
        {
            try
            {
                var list = new List<AppointmentView>();
                // Same culture filter and name order as GetReminders, without the IsReminder test.
                list.AddRange(JsonFileService.LoadAppointmentView()
                    .Where(p => p.Culture == Resources.Strings.AppResources.CultureApp)
                    .OrderBy(p => p.Name));
                AppointmentViews = list;                
                OnPropertyChanged(nameof(AppointmentViews));
                return true;
            }
            catch
            {
                return false;
            }
        }
        public AppointmentView GetAppointmentView()
        {
            try
            {
                // Returns null when no view's Oid equals Setting.DefaultAppointmentView.
                return AppointmentViews.Where(p => p.Oid == Setting.DefaultAppointmentView).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }
    }
}
