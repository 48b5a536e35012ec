/*
 * Builds a report of appointment counts per customer and location for a date range, from the
 * signed-in user's company appointments.
 */
using NorroLor;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Dorrimex.Maui.ViewModels
{
    public class CustomerAppointmentViewModel : BaseViewModel
    {
        public CustomerAppointmentViewModel()
        {
            Title = Resources.Strings.AppResources.CustomerAppointment;
        }

        public static async Task<List<ReportData>> GetData(DateTime start, DateTime end)
        {
            try
            {
                var result = await WebApiService.Client.GetAppointmentsAsync(AuthenticationService.AuthenticatedUser.Company, start, end, null,
                   false, false, false, true);

                // Each distinct pair of customer name and location name becomes one row with its
                // count. Three appointments for one customer at X and one at Y give rows with
                // counts 3 and 1. Rows are sorted by customer name, descending. Both navigation
                // properties must be loaded, or the grouping throws.
                return result.GroupBy(p => new { Item = p.CustomerNavigation.Name, Location = p.LocationNavigation.Name })
                   .Select(grp => 
                   new ReportData 
                   { 
                       Description = grp.Key.Item,
                       Description1 = grp.Key.Location,
                       Quantity = grp.Count()                       

                   }).OrderByDescending(x => x.Description).ToList();

            }
            catch
            {
                throw;
            }
        }
    }
}
