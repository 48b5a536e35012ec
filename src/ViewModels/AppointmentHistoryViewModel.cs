/*
 * Backs the appointment history list. It loads a date range of the company's appointments into
 * AllAppointments, then filters Appointments by status in memory without another fetch.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class AppointmentHistoryViewModel : BaseViewModel
    {
        public List<AppointmentStatus> AppointmentStatus { get; set; }
        public List<Appointment> Appointments { get; set; }
        public List<Appointment> AllAppointments { get; set; }
        public Command RefreshItemsCommand { get; set; }

        public AppointmentHistoryViewModel()
        {
            Title = AppResources.AppointmentHistory;
            Appointments = new List<Appointment>();
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }

        public async Task<bool> GetData(DateTime start, DateTime end)
        {
            try
            {
                ColorHelper.ResetColor();
                var data = await WebApiService.Client.GetAppointmentsAsync(AuthenticationService.AuthenticatedUser.Company, start, end);
                AllAppointments = data.OrderBy(p => p.Start).ToList();
                // Both properties point to the same sorted list until DoQuery assigns a filtered
                // copy; AllAppointments itself is never narrowed.
                Appointments = AllAppointments;
                OnPropertyChanged(nameof(Appointments));
                return true;
            }
            catch
            {
                throw;
            }
        }

        public bool DoQuery(AppointmentStatus appointmentStatus)
        {
            try
            {
                // The status with Oid -1 shows every appointment, and any other status keeps those
                // whose status Code matches.
                if (appointmentStatus?.Oid != -1)
                {
                    Appointments = AllAppointments.Where(p => p.AppointmentStatusNavigation.Code == appointmentStatus.Code).ToList();
                }
                else
                {
                    Appointments = AllAppointments;
                }
                OnPropertyChanged(nameof(Appointments));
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
                // The refresh covers the current month to date, so on the 17th it spans the 1st at
                // midnight to the 17th at 23:59:59.
                var start = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
                var end = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);
                _ = await GetData(start, end);
            }
            finally
            {
                // IsRefreshing is cleared even when the load throws, so the pull-to-refresh
                // indicator stops.
                IsRefreshing = false;
            }
        }

        public bool GetAppointmentStatus()
        {
            try
            {
                // Passes true to the loader, while the detail screen passes false, and a failure
                // here returns false instead of throwing.
                AppointmentStatus = JsonFileService.LoadAppointmentStatus(true).Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Name).ToList();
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
                // The entry with Code -1 is the default selection, the same value DoQuery treats
                // as showing everything when its Oid is also -1.
                return AppointmentStatus.Where(p => p.Code == -1).OrderBy(p => p.Name).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }
    }
}
