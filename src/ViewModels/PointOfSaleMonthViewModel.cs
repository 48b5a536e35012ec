/*
 * Builds a per-month, per-location sales report from the web API for a date range. The constructor
 * only sets the page title.
 */
using NorroLor;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Dorrimex.Maui.ViewModels
{
    public class PointOfSaleMonthViewModel : BaseViewModel
    {
        public PointOfSaleMonthViewModel()
        {
            Title = AppResources.SaleMonth;
        }

        public async static Task<List<ReportData>> GetData(DateTime start, DateTime end)
        {
            try
            {
                var sales = await WebApiService.Client.GetSalesAsync(AuthenticationService.AuthenticatedUser.Company,
                    start, end, null, true, false, true);

                // The key is the month number as text, so the same month in two years falls into
                // one row, and the rows are left unsorted. The average is rounded to two places,
                // and a sale with no Date or LocationNavigation throws.
                return sales.GroupBy(p => new { DateGroup = p.Date.Value.Month.ToString(), Location = p.LocationNavigation.Name })
                    .Select(grp => new ReportData()
                    {
                        Description = grp.Key.DateGroup,
                        Description1 = grp.Key.Location,
                        Sum = grp.Sum(p => p.Total),
                        Average = Math.Round(grp.Average(p => p.Total).Value, 2),
                        Quantity = grp.Count(),

                    }).ToList();
            }
            catch
            {
                throw;
            }
        }
    }
}
