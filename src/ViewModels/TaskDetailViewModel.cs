/*
 * Backs the task edit page. It receives a TaskStaff through navigation query parameters, loads the
 * priority, task status and staff lookup lists, and picks the entry each list should show as
 * selected. An Oid of Guid.Empty marks a task not yet saved, which decides the page title and the
 * default status. The selection getters read the lists, so GetTaskStatus, GetPriorities and
 * GetStaffs must run before GetTaskStatu, GetPriority and GetStaff. Saving stamps the task with a
 * UTC time and an operation kind, sends it to the web API and then writes an audit entry.
 */
using NorroLor;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class TaskDetailViewModel : BaseViewModel, IQueryAttributable
    {
        public List<Priority> Priorities { get; set; }
        public List<NorroLor.TaskStatus> TaskStatus { get; set; }
        public List<Staff> Staffs { get; set; }
        public TaskStaff Task { get; set; }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Any())
            {
                // Only the "Task" entry is read. When the dictionary is null or empty, Task keeps
                // its current value.
                Task = query["Task"] as TaskStaff;
            }

            // If no task came in, an empty TaskStaff is created so the bindings and the getters
            // below have an object to read.
            Task ??= new TaskStaff();

            if (Task?.Oid != Guid.Empty)
            {
                Title = AppResources.Task;
            }
            else
            {
                Title = AppResources.NewTask;
            }

            OnPropertyChanged(nameof(Task));
        }

        /// <summary>
        /// Sends the edited task with a PUT keyed by its Oid, then audits the change. If the PUT
        /// throws, no audit entry is written and the exception reaches the caller.
        /// </summary>
        public static async Task<bool> Update(TaskStaff task)
        {
            try
            {
                task.RecordedOn = DateTime.UtcNow;
                task.Operation = Operation.Update;

                await WebApiService.Client.PutTaskStaffAsync(task.Oid, task);

                await AuthenticationService.Audit(AppResources.Task, AuditOperation.Update, task.Oid);

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates the task with a POST and audits the insert with task.Oid, so the audit carries
        /// whatever Oid the task holds after the POST returns.
        /// </summary>
        public async Task<bool> New(TaskStaff task)
        {
            try
            {
                task.RecordedOn = DateTime.UtcNow;
                task.Operation = Operation.New;
                task.IsActive = true;

                await WebApiService.Client.PostTaskStaffAsync(task);

                await AuthenticationService.Audit(AppResources.Task, AuditOperation.Insert, task.Oid);

                return true;
            }
            catch
            {
                // On failure the view model's own Task, which is not necessarily the argument,
                // gets its Oid cleared so the page keeps treating it as unsaved. The exception is
                // then rethrown.
                if (Task != null)
                    Task.Oid = Guid.Empty;

                throw;
            }
        }

        public async Task<bool> GetStaffs()
        {
            try
            {
                // Loads the staff of the signed-in user's company, sorted by name for the picker.
                var Items = await WebApiService.Client.GetStaffsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, null, null, null, false, true);

                Staffs = Items.OrderBy(p => p.Name).ToList();

                OnPropertyChanged(nameof(Staffs));

                return true;
            }
            catch
            {
                throw;
            }
        }

        public Staff GetStaff()
        {
            try
            {
                // Returns null until Staffs is loaded. A task's assigned staff wins; otherwise the
                // signed-in user is preselected. FirstOrDefault gives null when no Oid matches.
                if (Staffs != null && Staffs.Any())
                {
                    if (Task?.Staff != null)
                        return Staffs.Where(p => p.Oid == Task.Staff).FirstOrDefault();
                    else if (AuthenticationService.AuthenticatedUser?.Oid != Guid.Empty)
                        return Staffs.Where(p => p.Oid == AuthenticationService.AuthenticatedUser.Oid).FirstOrDefault();
                }

                return null;
            }
            catch
            {
                throw;
            }
        }

        public bool GetTaskStatus()
        {
            try
            {
                // Keeps only statuses for the app culture, sorted by name. Any failure yields
                // false and leaves the previous list in place.
                TaskStatus = JsonFileService.LoadTaskStatus(false).Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Name).ToList();
                OnPropertyChanged(nameof(TaskStatus));

                return true;
            }
            catch
            {
                return false;
            }
        }

        public NorroLor.TaskStatus GetTaskStatu()
        {
            try
            {
                // A saved task shows its own status. An unsaved one, with a Guid.Empty Oid,
                // defaults to the New status of the current culture.
                if (Task?.Oid != Guid.Empty)
                    return TaskStatus.Where(p => p.Oid == Task.TaskStatus).FirstOrDefault();
                else
                    return TaskStatus.Where(p => p.Culture == AppResources.CultureApp && p.Code == (int)TaskStatusEnum.New).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        public bool GetPriorities()
        {
            try
            {
                // Uses the same load pattern as GetTaskStatus, for priorities. A failure returns
                // false instead of throwing.
                Priorities = JsonFileService.LoadPriority().Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Name).ToList();
                OnPropertyChanged(nameof(Priorities));

                return true;
            }
            catch
            {
                return false;
            }
        }

        public Priority GetPriority()
        {
            try
            {
                // When the task has no priority, the Normal priority of the current culture is
                // preselected. This needs GetPriorities to have run first.
                if (Task?.Priority != null)
                    return Priorities.Where(p => p.Oid == Task.Priority).FirstOrDefault();
                else
                    return Priorities.Where(p => p.Code == (int)NorroLor.TaskPriority.Normal && p.Culture == AppResources.CultureApp).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }
    }
}
