/*
 * Builds report rows that count the company's appointments in a date range, one row per
 * appointment status name and location name. GetData is static, so the instance only supplies the
 * page title.
 */
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class AppointmentStatusViewModel : BaseViewModel
    {      
        public AppointmentStatusViewModel()
        {
            Title = AppResources.AppointmentStatus;
        }

        public static async Task<List<ReportData>> GetData(DateTime start, DateTime end)
        {
            try
            {
                // Any exception from the web call is rethrown to the caller.
                return (((from p in await WebApiService.Client.GetAppointmentsAsync(
                    AuthenticationService.AuthenticatedUser.Company,
                    start, end, null, false, false, false, true)
                          group p by new
                          {
                              // The key uses names rather than ids, so two statuses or locations
                              // that share a name are counted together.
                              AppointmentStatusGroup = p.AppointmentStatusNavigation.Name,
                              Location = p.LocationNavigation.Name
                          } into grp
                          select new ReportData
                          {
                              // Each row holds the status name, the location name and that group's
                              // appointment count; the finished list is sorted by status name in
                              // descending order.
                              Description = grp.Key.AppointmentStatusGroup,
                              Description1 = grp.Key.Location,
                              Quantity = grp.Count()
                          }).ToList()).OrderByDescending(x => x.Description)).ToList();
            }
            catch
            {
                throw;
            }

        }
       
    }
}
