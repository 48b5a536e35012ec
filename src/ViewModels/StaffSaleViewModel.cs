/*
 * Builds a sales-by-staff report from sale items that the web API returns for the authenticated
 * company over a date range.
 */
using NorroLor;
using Dorrimex.Maui.Models;

namespace Dorrimex.Maui.ViewModels
{
    public class StaffSaleViewModel : BaseViewModel
    {
        public StaffSaleViewModel()
        {
            Title = Resources.Strings.AppResources.StaffSale;
        }
        /// <summary>
        /// Obtiene el reporte de colaborador / venta 
        /// </summary>
        public static async Task<List<ReportData>> GetData(DateTime start, DateTime end)
        {
            try
            {
                ICollection<SaleItem> query = await WebApiService.Client.GetAllSaleItemsByStaffAsync(AuthenticationService.AuthenticatedUser.Company, start, end);
                var list = new List<ReportData>();
                // Rows are keyed by item and the sale's location name. Average is rounded to two
                // decimals, so totals 10, 10 and 15 give Sum 35, Quantity 3 and Average 11.67.
                // Rows sort by Description descending.
                list.AddRange(query.GroupBy(p => new { p.Item, Location = p.SaleNavigation.LocationNavigation.Name })
                    .Select(grp => new ReportData
                    {
                        Description = grp.Key.Item,
                        Description1 = grp.Key.Location,
                        Sum = grp.Sum(p => p.Total),
                        Average = Math.Round(grp.Average(p => p.Total).Value, 2),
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
