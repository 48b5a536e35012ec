/*
 * Builds a per-customer sales summary for a date range from the web API.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Dorrimex.Maui.ViewModels;

public class CustomerSaleViewModel : BaseViewModel
{
    public CustomerSaleViewModel()
    {
        Title = AppResources.CustomerSale;


    }

    #region Methods

    public static async Task<List<ReportData>> GetData(DateTime start, DateTime end)
    {

        try
        {
            var items = await WebApiService.Client.GetSalesAsync(AuthenticationService.AuthenticatedUser.Company, start, end, null, true, false, true);

            // Sales without a customer are dropped and the rest are grouped by customer name and
            // location name. For example, two sales for one customer at one location with totals
            // 10 and 15 give Sum 25, Average 12.5 and Quantity 2. Rows are ordered by customer
            // name, descending.
            var data = items.Where(p=>p.CustomerNavigation!=null).GroupBy(p => new { Item = p.CustomerNavigation.Name, Location = p.LocationNavigation.Name })
                .Select(grp => new ReportData
                {
                    Description = grp.Key.Item,
                    Description1 = grp.Key.Location,


                    Sum = grp.Sum(p => p.Total),
                    Average = Math.Round((double)grp.Average(p => p.Total), 2),
                    Quantity = grp.Count()


                })
                .OrderByDescending(p => p.Description).ToList();

            return data;
        }
        catch
        {
            throw;
        }

    }



    #endregion
}
