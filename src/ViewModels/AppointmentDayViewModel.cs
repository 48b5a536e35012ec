/*
 * Produces per-day, per-location appointment counts for a date range. It fetches the authenticated
 * company's appointments from the web API and groups them by local date and location name.
 */
using NorroLor;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class AppointmentDayViewModel : BaseViewModel
    {
        public AppointmentDayViewModel()
        {
            Title = AppResources.AppointmentDay;
        }

        public static async Task<List<ReportData>> GetData(DateTime start, DateTime end)
        {
            try
            {
                var data = await WebApiService.Client.GetAppointmentsAsync(AuthenticationService.AuthenticatedUser.Company, start, end);
                var ret = new List<ReportData>();
                // Grouping key is the short-date string of the local start plus the location name,
                // so three appointments on one day at one location become one row with Quantity 3.
                ret.AddRange(from p in data
                             group p by new { DateGroup = p.Start.LocalDateTime.ToString("d"), Location = p.LocationNavigation.Name } into grp
                             select new ReportData
                             {
                                 // The date string is parsed back with Convert.ToDateTime under
                                 // the same current culture, which gives the sortable Date used
                                 // for newest-first ordering.
                                 Description = grp.Key.DateGroup,
                                 Date = Convert.ToDateTime(grp.Key.DateGroup),
                                 Description1 = grp.Key.Location,
                                 Quantity = grp.Count(),
                             } into x
                             orderby x.Date descending
                             select x);
                return ret;
            }
            catch { throw; }
        }
    }
}
