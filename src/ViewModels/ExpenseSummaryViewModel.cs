/*
 * Builds an expense summary for a date range: it fetches the company's expenses between start and
 * end, groups them by status name and location name, and adds up Value for each pair. The rows
 * come back ordered by status name, descending.
 */
using NorroLor;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class ExpenseSummaryViewModel : BaseViewModel
    {
        public ExpenseSummaryViewModel()
        {
            Title = AppResources.ExpenseSummary;
        }
        public static async Task<List<ReportData>> GetData(DateTime start, DateTime end)
        {
            try
            {
                // new DateTimeOffset(start) takes its offset from the DateTime's Kind: UTC values
                // get offset zero, and local or unspecified values get the local offset.
                var expenses = await WebApiService.Client.GetExpensesAsync(AuthenticationService.AuthenticatedUser.Company, new DateTimeOffset(start), new DateTimeOffset(end), null, null, null, null, null, true, false, true);
                // The anonymous key compares both names, so two pending expenses of 10 and 5 at
                // the same location form one row with Sum 15.
                var grouped = expenses.GroupBy(p => new { Status = p.ExpenseStatusNavigation.Name, Location = p.LocationNavigation.Name });
                return grouped.Select(static grp => new ReportData
                {
                    Description = grp.Key.Status,
                    Description1 = grp.Key.Location,
                    Sum = grp.Sum(static p => p.Value)
                }).OrderByDescending(static x => x.Description).ToList();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
