/*
 * Builds report rows that count the company's appointments in a date range, one row per month
 * number and location name. The constructor only sets the page title, and the static GetData keeps
 * no state.
 */
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class AppointmentMonthViewModel : BaseViewModel
    {      
        public AppointmentMonthViewModel()
        {
            Title = AppResources.AppointmentMonth;
        }

        public static async Task<List<ReportData>> GetData(DateTime start, DateTime end)
        {
            try
            {
                // Exceptions from the web call reach the caller unchanged, because the catch block
                // rethrows them.
                return (((from p in await WebApiService.Client.GetAppointmentsAsync(
                    AuthenticationService.AuthenticatedUser.Company,
                    start, end, null, false, false, false, true)
                          group p by new
                          {
                              // The month number is turned into text without padding, so the third
                              // month becomes "3" and the same month of different years falls into
                              // one group.
                              DateGroup = p.Start.Month.ToString(),
                              Location = p.LocationNavigation.Name
                          } into grp
                          select new ReportData
                          {
                              // For example, two appointments starting in month 3 at location A
                              // and one at location B give the rows ("3", A, 2) and ("3", B, 1).
                              Description = grp.Key.DateGroup,
                              Description1 = grp.Key.Location,
                              Quantity = grp.Count()
                          }).ToList()).OrderByDescending(x => x.Date)).ToList();
            }
            catch
            {
                throw;
            }

        }
       
    }
}
