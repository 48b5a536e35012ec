using System.Text.RegularExpressions;
using Dorrimex.Maui.DTOs;
using Dorrimex.Maui.Resources.Strings;
using NorroLor;

namespace Dorrimex.Maui.Helpers
{
    public static class AppHelper
    {
        /// <summary>
        /// Oid of the synthetic "All"/"None" picker rows. It never equals a record's Oid and differs
        /// from Guid.Empty, which marks a record not saved yet.
        /// </summary>
        public static readonly Guid DefaultGuid = new("00000000-0000-0000-0000-000000000001");

        /// <summary>
        /// Shows the Form of Payment Summary and Cash Flow reports in the Reports menu.
        /// </summary>
        public static bool IncludeNow { get; set; } = true;

        /// <summary>
        /// True when the device has internet access, and also where the platform cannot tell.
        /// </summary>
        public static bool IsInternetAvalaible()
        {
            try
            {
                return Connectivity.Current.NetworkAccess == NetworkAccess.Internet;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Message for a failed call: no internet when the device or the server cannot be reached,
        /// the server's status and answer for a server error, otherwise the exception's message.
        /// </summary>
        public static Task<string> CheckError(Exception ex)
        {
            if (!IsInternetAvalaible() || ex is HttpRequestException or TaskCanceledException)
            {
                return Task.FromResult(AppResources.NoInternet);
            }
            if (ex is ApiException api)
            {
                return Task.FromResult(string.Format(AppResources.ErrorDetail, api.StatusCode, api.Response, ex.Source));
            }
            return Task.FromResult(ex.Message);
        }

        /// <summary>
        /// A page title as a file-name prefix: white space and characters not allowed in file names
        /// are removed.
        /// </summary>
        public static string FormatName(this string value)
        {
            char[] invalid = Path.GetInvalidFileNameChars();
            return new string((value ?? string.Empty).Where(c => !char.IsWhiteSpace(c) && !invalid.Contains(c)).ToArray());
        }

        public static bool IsValidEmail(string email)
        {
            return Regex.IsMatch(email ?? string.Empty, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>
        /// Fills the lookups that depend on the signed-in user's settings. A missing setting or
        /// lookup leaves its value null (tax falls back to code 0, tax added), so sign-in never fails here.
        /// </summary>
        public static void SetSettingsData()
        {
            Setting settings = AuthenticationService.AuthenticatedUser?.Settings;
            AuthenticationService.TaxCalculation = Lookup(() => JsonFileService.GetTaxCalculationByOid(settings.TaxCalculation))
                ?? Lookup(() => JsonFileService.LoadTaxCalculation().First(p => p.Code == 0 && p.Culture == AppResources.CultureApp));
            AuthenticationService.AppointmentColorSource = AppointmentService.AppointmentColorSource = Lookup(() => JsonFileService.GetAppointmentColorSourceByOid(settings.AppointmentColorSource));
            AuthenticationService.WeekStartDay = Lookup(() => JsonFileService.GetWeekStartDayByOid(settings.WeekStartDay));
        }

        private static T Lookup<T>(Func<T> get)
        {
            try
            {
                return get();
            }
            catch
            {
                return default;
            }
        }

        /// <summary>
        /// 22-character printable code made from the Guid's bytes.
        /// </summary>
        public static string GuidToBase64(Guid guid)
        {
            return Convert.ToBase64String(guid.ToByteArray()).Replace('/', '_').Replace('+', '-')[..22];
        }

        /// <summary>
        /// Null: no staff working hours are held anywhere (WorkingHourStaff carries no hours), so
        /// the caller applies no limit.
        /// </summary>
        public static Task<WorkingHourDTO> GetWorkingHours(Guid staffOid)
        {
            return Task.FromResult<WorkingHourDTO>(null);
        }

        /// <summary>
        /// The staff member's vacations from the in-memory cache; null when none are loaded.
        /// </summary>
        public static Task<List<Vacation>> GetVacation(Guid staffOid)
        {
            return Task.FromResult(InMemoryDataService.Vacations?.Where(p => p.Staff == staffOid).ToList());
        }

        /// <summary>
        /// Today's opening hours of the location, taken as written as the company page saves and
        /// shows them; null when there is no location or it is closed today.
        /// </summary>
        public static WorkingHourDTO GetLocationHours(NorroLor.Location location)
        {
            if (location == null)
            {
                return null;
            }
            (DateTimeOffset? start, DateTimeOffset? end) = DateTime.Now.DayOfWeek switch
            {
                DayOfWeek.Sunday => (location.StartSunday, location.EndSunday),
                DayOfWeek.Monday => (location.StartMonday, location.EndMonday),
                DayOfWeek.Tuesday => (location.StartTuesday, location.EndTuesday),
                DayOfWeek.Wednesday => (location.StartWednesday, location.EndWednesday),
                DayOfWeek.Thursday => (location.StartThursday, location.EndThursday),
                DayOfWeek.Friday => (location.StartFriday, location.EndFriday),
                _ => (location.StartSaturday, location.EndSaturday)
            };
            if (start == null || end == null)
            {
                return null;
            }
            return new WorkingHourDTO { Start = start.Value.DateTime, End = end.Value.DateTime };
        }

        /// <summary>
        /// The resource string for key in the UI culture; null when there is none.
        /// </summary>
        public static string GetLocalized(string key)
        {
            try
            {
                return AppResources.ResourceManager.GetString(key);
            }
            catch
            {
                return null;
            }
        }
    }
}
