/*
 * Builds a per-staff appointment count report from the web API for the authenticated company over
 * a date range.
 */
using NorroLor;
using Dorrimex.Maui.Models;

namespace Dorrimex.Maui.ViewModels
{
    public class StaffAppointmentViewModel : BaseViewModel
    {
        public StaffAppointmentViewModel()
        {
            Title = Resources.Strings.AppResources.StaffAppointment;
        }

        /// <summary>
        /// Obtiene un reporte de las citas atentidas por staff
        /// </summary>
        public static async Task<List<ReportData>> GetData(DateTime start, DateTime end)
        {
            try
            {
                ICollection<Appointment> query = await WebApiService.Client.GetAppointmentsAsync(AuthenticationService.AuthenticatedUser.Company, 
                    start, end, null,false, false, false, true);

                var list = new List<ReportData>();
                // Groups by staff name and location name together, so staff A with 3 appointments
                // at location N and 1 at location S gives rows (A, N, 3) and (A, S, 1). Rows are
                // sorted by staff name descending.
                list.AddRange(query.GroupBy(p => new { Item = p.StaffNavigation.Name, Location = p.LocationNavigation.Name })
                    .Select(grp => new ReportData
                    {
                        Description = grp.Key.Item,
                        Description1 = grp.Key.Location,
                        Quantity = grp.Count(),
                    }).OrderByDescending(x => x.Description));

                return list;
            }
            catch
            {
                throw;
            }
        }
    }
}
