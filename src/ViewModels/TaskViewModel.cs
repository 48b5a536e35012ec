/*
 * Drives the task list. GetData fetches the company's tasks in a date range, sorted by deadline,
 * into AllTasks, and Tasks is the view the page binds to. DoQuery filters AllTasks in memory
 * without another request, so it works on the last fetched range. DoQuery treats a status whose
 * Oid is -1 as showing every task, and GetTaskStatu returns the entry whose Code is -1. Cancel and
 * Finish change a task's status and PUT it back. The refresh command reloads from the first of the
 * month to the end of today.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using NorroLor;
using TaskStatus = NorroLor.TaskStatus;

namespace Dorrimex.Maui.ViewModels
{
    public class TaskViewModel : BaseViewModel
    {
        public List<TaskStatus> TaskStatus { get; set; }
        public List<TaskStaff> Tasks { get; set; }
        public List<TaskStaff> AllTasks { get; set; }
        public Command RefreshItemsCommand { get; set; }

        public TaskViewModel()
        {
            Title = AppResources.Tasks;
            Tasks = new List<TaskStaff>();

            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }

        public async Task<bool> GetData(DateTime start, DateTime end)
        {
            try
            {
                ColorHelper.ResetColor();

                var Items = await WebApiService.Client.GetTaskStaffsAsync(AuthenticationService.AuthenticatedUser.Company, start, end, null, false, true);

                List<TaskStaff> l = new();
                l.AddRange(Items.OrderBy(p => p.Deadline));
                // Tasks and AllTasks point to the same list until DoQuery assigns a filtered copy.
                AllTasks = l;

                Tasks = AllTasks;

                OnPropertyChanged(nameof(Tasks));

                return true;
            }
            catch
            {
                throw;
            }
        }

        public bool DoQuery(TaskStatus taskStatus)
        {
            try
            {
                // An Oid of -1 means no filter. Otherwise tasks match on their status navigation's
                // Code rather than its Oid, so a lookup entry of any culture with that code
                // selects the same tasks.
                if (taskStatus?.Oid != -1)
                    Tasks = AllTasks.Where(p => p.TaskStatusNavigation.Code == taskStatus.Code).ToList();
                else
                    Tasks = AllTasks;

                OnPropertyChanged(nameof(Tasks));

                return true;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> Cancel(TaskStaff task)
        {
            try
            {
                // The Cancelled status id comes from the local JSON lookup. The navigation is
                // nulled so it no longer carries the old status beside the new TaskStatus id.
                // Unlike the detail page's Update, no audit entry is written here.
                task.TaskStatus = JsonFileService.GetTaskStatus((int)TaskStatusEnum.Cancelled).Oid;
                task.TaskStatusNavigation = null;
                task.RecordedOn = DateTime.UtcNow;
                task.Operation = Operation.Update;

                await WebApiService.Client.PutTaskStaffAsync(task.Oid, task);

                return true;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> Finish(TaskStaff task)
        {
            try
            {
                // Works the same as Cancel, but sets the Completed status.
                task.TaskStatus = JsonFileService.GetTaskStatus((int)TaskStatusEnum.Completed).Oid;
                task.TaskStatusNavigation = null;
                task.RecordedOn = DateTime.UtcNow;
                task.Operation = Operation.Update;

                await WebApiService.Client.PutTaskStaffAsync(task.Oid, task);

                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task ExecuteRefreshItemsCommand()
        {
            try
            {
                // The range runs in local time from midnight on day 1 of the current month to
                // 23:59:59 today. On day 15, for example, it covers days 1 through 15.
                DateTime start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                DateTime end = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);

                await GetData(start, end);
            }
            finally
            {
                // Cleared in finally so the refresh indicator stops even when GetData throws. The
                // exception still propagates.
                IsRefreshing = false;
            }
        }

        public bool GetTaskStatus()
        {
            try
            {
                List<TaskStatus> l = new();

                // Loaded with true here, while the detail page passes false. The list is filtered
                // to the app culture and sorted by name.
                l.AddRange(JsonFileService.LoadTaskStatus(true).Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Name));
                TaskStatus = l;

                OnPropertyChanged(nameof(TaskStatus));

                return true;
            }
            catch
            {
                return false;
            }
        }

        public TaskStatus GetTaskStatu()
        {
            try
            {
                // Picks the Code -1 entry as the default filter. Returns null if TaskStatus has
                // not been loaded.
                return TaskStatus.Where(p => p.Code == -1).OrderBy(p => p.Name).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }
    }
}
