/*
 * Builds a per-day, per-location sales report. GetData fetches completed sales for a date range
 * from the web API and folds them into ReportData rows, newest day first. The constructor only
 * sets the page title.
 */
using NorroLor;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Dorrimex.Maui.ViewModels
{
    public class PointOfSaleDayViewModel : BaseViewModel
    {
        public PointOfSaleDayViewModel()
        {
            Title = AppResources.SaleDay;
        }

        public async static Task<List<ReportData>> GetData(DateTime start, DateTime end)
        {
            try
            {
                var sales = await WebApiService.Client.GetSalesAsync(AuthenticationService.AuthenticatedUser.Company,
                    start, end, null, true, false, true);

                var listSales = new List<ReportData>();
                // Sales are grouped by the date text in the current culture's short pattern ("d")
                // plus the location name, so one day at two locations gives two rows.
                // Convert.ToDateTime parses that text back with the same culture, so Date is
                // midnight of that day and can be used for sorting. For example, totals 10, 20 and
                // 25 give Sum 55, Quantity 3 and Average 18.33. A sale with no Date or
                // LocationNavigation throws here.
                listSales.AddRange(sales.GroupBy(p => new { DateGroup = p.Date.Value.ToString("d"), Location = p.LocationNavigation.Name })
                    .Select(grp => new ReportData()
                    {
                        Description = grp.Key.DateGroup,
                        Date = Convert.ToDateTime(grp.Key.DateGroup),
                        Description1 = grp.Key.Location,
                        Sum = grp.Sum(p => p.Total),
                        Average = Math.Round(grp.Average(p => p.Total).Value, 2),
                        Quantity = grp.Count(),

                    }).OrderByDescending(x => x.Date));
                return listSales;
            }
            catch
            {
                throw;
            }
        }
    }
}
