/*
 * Builds the product sales report for the signed-in user's company over a date range. Sale items
 * come from the web API, are grouped by item text and sale location, and each group becomes a
 * ReportData row with its total, average and count.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dorrimex.Maui.ViewModels;

public class ProductSaleViewModel : BaseViewModel
{
    public ProductSaleViewModel() => Title = AppResources.ProductSale;

    public static async Task<List<ReportData>> GetData(DateTime start, DateTime end)
    {
        try
        {
            var data = await WebApiService.Client.GetAllSaleItemsByProductAsync(AuthenticationService.AuthenticatedUser.Company, start, end);
            var reportdata = new List<ReportData>();
            // Example: three sales of one item at one location with totals 10, 20 and 35 give Sum
            // 65, Average 21.67 and Quantity 3. Rows are ordered by item text, descending.
            reportdata.AddRange(data.GroupBy(p => new
            {
                Item = p.Item,
                Location = p.SaleNavigation.LocationNavigation.Name
            }).Select(grp => new ReportData()
            {
                Description = grp.Key.Item,
                Description1 = grp.Key.Location,
                Sum = grp.Sum(p => p.Total),
                Average = Math.Round(grp.Average(p => p.Total).Value, 2),
                Quantity = grp.Count()
            }).OrderByDescending(x => x.Description));
            return reportdata;
        }
        catch
        {
            throw;
        }
    }
}
