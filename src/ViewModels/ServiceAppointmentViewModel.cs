/*
 * Builds the service appointment report for a date range. Appointments of the signed-in user's
 * company are grouped by service name and location, and each group becomes a ReportData row
 * carrying only a count.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels;

public class ServiceAppointmentViewModel : BaseViewModel
{
    public ServiceAppointmentViewModel() => Title = AppResources.ServiceAppointment;

    public static async Task<List<ReportData>> GetData(DateTime start, DateTime end)
    {
        try
        {
            var data = await WebApiService.Client.GetAppointmentsAsync(AuthenticationService.AuthenticatedUser.Company, start, end, null, false, false, false, true);
            var reportdata = new List<ReportData>();
            // Example: four appointments for one service at the same location make one row with
            // Quantity 4. Rows are ordered by service name, descending.
            reportdata.AddRange(data.GroupBy(p => new
            {
                Item = p.ServiceNavigation.Name,
                Location = p.LocationNavigation.Name,
            }).Select(grp => new ReportData()
            {
                Description = grp.Key.Item,
                Description1 = grp.Key.Location,
                Quantity = grp.Count(),
            }).OrderByDescending(x => x.Description));
            return reportdata;
        }
        catch
        {
            throw;
        }
    }
}
