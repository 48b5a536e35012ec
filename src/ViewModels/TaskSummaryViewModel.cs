/*
 * Builds the task summary report: the tasks of the user's company within a date range are counted
 * per status name.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using NorroLor;

namespace Dorrimex.Maui.ViewModels
{
    public class TaskSummaryViewModel : BaseViewModel
    {
        public TaskSummaryViewModel()
        {
            Title = AppResources.TaskSummary;
        }

        public static async Task<List<ReportData>> GetData(DateTime start, DateTime end)
        {
            try
            {
                var Items = await WebApiService.Client.GetTaskStaffsAsync(AuthenticationService.AuthenticatedUser.Company, start, end, null, false, true);

                List<ReportData> data = new();
                // Groups by TaskStatusNavigation.Name and sorts the names in descending order. For
                // example, three "Open" tasks and one "Done" task give Open 3, then Done 1.
                data.AddRange(Items.GroupBy(p => new { Status = p.TaskStatusNavigation.Name })
                    .Select(grp => new ReportData { Description = grp.Key.Status, Quantity = grp.Count() }).OrderByDescending(x => x.Description));

                return data;
            }
            catch
            {
                throw;
            }
        }
    }
}
