/*
 * Drives the calendar page. GetData loads appointments from a start date into AllAppointments, and
 * DoQuery rebuilds the shown Appointments from that set by the status and staff picked from the
 * lists that GetAppointmentStatus and GetStaffs fill. The staff list has an "All" choice, and the
 * status filter is skipped for a null choice or Oid -1. Cancel writes a status change for one
 * appointment straight to the web API without touching the loaded lists.
 */
using NorroLor;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class CalendarViewModel : BaseViewModel
    {
        public List<AppointmentStatus> AppointmentStatus { get; set; }

        public IList<Appointment> Appointments { get; set; }

        /// <summary>
        /// This is the last loaded set; DoQuery, GetAppointment and the shown list all derive from
        /// it.
        /// </summary>
        public ICollection<Appointment> AllAppointments { get; set; }

        public List<Staff> Staffs { get; set; }

        public Command RefreshItemsCommand { get; set; }

        public CalendarViewModel()
        {
            Title = AppResources.Calendar;
            Appointments = [];
            // The command is built directly rather than through RefreshCommand, so an exception
            // thrown by GetData is not caught by this command.
            RefreshItemsCommand = new Command(async () =>
            {
                await ExecuteRefreshItemsCommand();
            });
        }

        public async Task<bool> GetStaffs()
        {
            try
            {
                Staffs = [];
                Staff staff = new Staff
                {
                    Oid = AppHelper.DefaultGuid,
                    Name = AppResources.All
                };
                Staffs.Add(staff);

                // Staff are fetched only while the shared cache is null and are reused on later
                // calls, so server changes appear only after that cache is cleared.
                InMemoryDataService.Staffs ??= [.. (await WebApiService.Client.GetStaffsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, null, null, null, false, false)).OrderBy(p => p.Name)];

                // The All entry, with DefaultGuid, always stays first, ahead of the staff sorted
                // by name.
                Staffs.AddRange(InMemoryDataService.Staffs);
                OnPropertyChanged(nameof(Staffs));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public async Task<bool> GetData(DateTime start)
        {
            try
            {
                // Users whose AllSchedules is true see every appointment; for any other value only
                // appointments for the user's own Oid are loaded.
                if (AuthenticationService.AuthenticatedUser?.AllSchedules == true)
                {
                    AllAppointments = await WebApiService.Client.GetAppointmentsAsync(
                        AuthenticationService.AuthenticatedUser.Company, start, null, null,
                        false, true, false, true);
                }
                else
                {
                    AllAppointments = await WebApiService.Client.GetAppointmentsByStaffAsync(
                        AuthenticationService.AuthenticatedUser.Company,
                        AuthenticationService.AuthenticatedUser.Oid, start, null, false, false);
                }

                // This is a copy, so later filtering never removes items from AllAppointments.
                Appointments = [.. AllAppointments];
                OnPropertyChanged(nameof(Appointments));
                return true;
            }
            catch
            {
                throw;
            }
        }

        public bool DoQuery(AppointmentStatus appointmentStatus, Staff staff)
        {
            try
            {
                // Filtering starts again from the full set each time, so filters from an earlier
                // call do not stack.
                Appointments = [.. AllAppointments];
                // A null status or one with Oid -1 leaves statuses unfiltered; otherwise
                // appointments are matched on the status Code.
                if (appointmentStatus != null && appointmentStatus.Oid != -1)
                {
                    Appointments = [.. Appointments.Where(p => p.AppointmentStatusNavigation.Code == appointmentStatus.Code)];
                }

                // The All staff entry, with DefaultGuid, leaves staff unfiltered; when a status
                // and a staff member are both chosen, both filters apply together.
                if (staff != null && staff?.Oid != AppHelper.DefaultGuid)
                {
                    Appointments = [.. Appointments.Where(p => p.Staff == staff.Oid)];
                }

                OnPropertyChanged(nameof(Appointments));
                return true;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> Cancel(Appointment appointment)
        {
            try
            {
                // The new status Oid comes from the local JSON store, and the navigation object is
                // cleared so that it no longer holds the previous status.
                appointment.AppointmentStatus = JsonFileService.GetAppointmentStatus(6).Oid;
                appointment.AppointmentStatusNavigation = null;
                appointment.RecordedOn = DateTime.UtcNow;
                appointment.Operation = 1;
                await WebApiService.Client.PutAppointmentAsync(appointment.Oid, appointment);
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
                await GetData(DateTime.Today);
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        public bool GetAppointmentStatus()
        {
            try
            {
                // Keeps only statuses whose Culture matches the app's current culture, sorted by
                // name.
                AppointmentStatus = [.. JsonFileService.LoadAppointmentStatus(true).Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Name)];
                OnPropertyChanged(nameof(AppointmentStatus));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public AppointmentStatus GetAppointmentStatu()
        {
            try
            {
                // Returns null when no status has Code -1, or when AppointmentStatus has not been
                // loaded, because the resulting exception is caught.
                return AppointmentStatus.Where(p => p.Code == -1).OrderBy(p => p.Name).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        public Appointment GetAppointment(Guid oid)
        {
            try
            {
                // Returns null when the Oid is not in the last load or when GetData has not yet
                // run.
                return AllAppointments.Where(p => p.Oid == oid).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }
    }
}
