/*
 * Supplies the appointment editor with its lookup lists and the entry selected for the current
 * appointment, and saves new or changed appointments. The page passes the appointment in through
 * query attributes. It then fills the lists, either from the shared in-memory cache or the web API
 * for customers, services and staff, or from JSON files filtered to the app culture for statuses,
 * reminders and durations. Each Get-single method searches the list that its loader filled, so the
 * loaders must run first.
 */
using DorleVo.Data.Enums;
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class AppointmentDetailViewModel : BaseViewModel, IQueryAttributable
    {
        public List<CancellationReason> CancellationReasons { get; set; }
        public List<Service> Services { get; set; }
        public List<Customer> Customers { get; set; }
        public List<Staff> Staffs { get; set; }
        public List<Pet> Pets { get; set; }
        public List<AppointmentStatus> AppointmentStatus { get; set; }
        public List<Interval> Reminders { get; set; }
        public List<Interval> Durations { get; set; }
        public Appointment Appointment { get; set; }

        /// <summary>
        /// A non-empty query must hold an Appointment key, or the indexer throws; a value of
        /// another type becomes null and is then replaced by a fresh Appointment.
        /// </summary>
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Any())
            {
                Appointment = query["Appointment"] as Appointment;
            }

            Appointment ??= new Appointment();

            // An appointment with an Oid is titled with its customer's name, and one whose Oid is
            // Guid.Empty gets the new-appointment title.
            if (Appointment?.Oid != Guid.Empty)
            {
                Title = Appointment?.CustomerNavigation?.Name;
            }
            else
            {
                Title = AppResources.NewAppointment;
            }
            OnPropertyChanged(nameof(Appointment));
        }

        /// <summary>
        /// Stamps the record with a UTC time and the Update operation, sends it with PUT and audits
        /// it only after the PUT succeeds; errors propagate, so it never returns false.
        /// </summary>
        public static async Task<bool> Update(Appointment appointment)
        {
            try
            {
                appointment.RecordedOn = DateTime.UtcNow;
                appointment.Operation = (int)Operation.Update;
                await WebApiService.Client.PutAppointmentAsync(appointment.Oid, appointment);
                await AuthenticationService.Audit(AppResources.Appointment, (int)AuditOperation.Update, appointment.Oid);
                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> New(Appointment appointment)
        {
            try
            {
                // Marks the record as coming from the mobile channel, active and a New operation
                // before posting; the audit runs only after the post succeeds.
                appointment.Channel = (int)ChannelEnum.Mobile;
                appointment.RecordedOn = DateTime.UtcNow;
                appointment.Operation = (int)Operation.New;
                appointment.IsActive = true;
                await WebApiService.Client.PostAppointmentAsync(appointment);
                await AuthenticationService.Audit(AppResources.Appointment, (int)AuditOperation.New, appointment.Oid);
                return true;
            }
            catch
            {
                // On failure the Oid of the view model's own Appointment, which need not be the
                // argument, is cleared before the exception propagates, so callers checking for
                // Guid.Empty see it as having no Oid.
                if (Appointment != null)
                {
                    Appointment.Oid = Guid.Empty;
                }
                throw;
            }
        }

        public async Task<bool> GetCustomers()
        {
            try
            {
                // The cache is filled only while it is null, so an empty list also counts as
                // loaded and later calls skip the fetch; a failed fetch returns false instead of
                // throwing.
                if (InMemoryDataService.Customers == null)
                {
                    InMemoryDataService.Customers = (await WebApiService.Client.GetCustomersAsync(AuthenticationService.AuthenticatedUser.Company)).OrderBy(p => p.Name).ToList();
                }
                Customers = InMemoryDataService.Customers;
                OnPropertyChanged(nameof(Customers));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Searches the Customers property but checks the shared cache, so GetCustomers must have
        /// run to assign Customers first.
        /// </summary>
        public Customer GetCustomer(Guid? oid = default)
        {
            try
            {
                if (InMemoryDataService.Customers != null && InMemoryDataService.Customers.Any())
                {
                    if (oid != default)
                    {
                        return Customers.Where(p => p.Oid == oid).FirstOrDefault();
                    }
                    // Without an oid argument, the customer linked to the current Appointment is
                    // looked up.
                    return Customers.Where(p => p.Oid == Appointment.Customer).FirstOrDefault();
                }
                return null;
            }
            catch
            {
                throw;
            }
        }

        public bool GetAppointmentStatus()
        {
            try
            {
                // The list is limited to the current culture and sorted by name; any load error is
                // rethrown.
                AppointmentStatus = JsonFileService.LoadAppointmentStatus(false).Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Name).ToList();
                OnPropertyChanged(nameof(AppointmentStatus));
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Needs GetAppointmentStatus to have filled the list first.
        /// </summary>
        public AppointmentStatus GetAppointmentStatu()
        {
            try
            {
                if (Appointment != null && Appointment.Oid != Guid.Empty)
                {
                    return AppointmentStatus.Where(p => p.Oid == Appointment.AppointmentStatus).FirstOrDefault();
                }
                // A new appointment defaults to the Pendent status entry of the current culture.
                return AppointmentStatus.Where(p => p.Code == (int)ErccAppointmentStatus.Pendent && p.Culture == AppResources.CultureApp).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only a staff member with HasVacation true triggers a fetch, and null or false returns
        /// false.
        /// </summary>
        public static async Task<bool> CheckInVacation(DateTimeOffset start, Staff param)
        {
            if (param.HasVacation == true)
            {
                var data = await AppHelper.GetVacation(param.Oid);
                // Both bounds are inclusive, so a start exactly equal to a vacation's Start or End
                // counts as inside it.
                return data != null && data.Any() && data.Where(p => p.Start <= start && p.End >= start).Any();
            }
            return false;
        }

        public bool GetReminders()
        {
            try
            {
                Reminders = JsonFileService.LoadReminder().Where(p => p.Culture == AppResources.CultureApp && p.IsReminder).OrderBy(p => p.Oid).ToList();
                OnPropertyChanged(nameof(Reminders));
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Needs GetReminders to have filled Reminders first.
        /// </summary>
        public Interval GetReminder()
        {
            try
            {
                if (Appointment != null)
                {
                    // The stored reminder is used only when Reminder is set; otherwise the
                    // NoReminder entry of the current culture is returned.
                    if (Appointment.Reminder != default)
                    {
                        return Reminders.Where(p => p.Oid == Appointment.Reminder).FirstOrDefault();
                    }
                }
                return Reminders.Where(p => p.Code == (int)IntervalEnum.NoReminder && p.Culture == AppResources.CultureApp).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        public bool GetDurations()
        {
            try
            {
                // Durations keep file order after filtering, which is why GetDuration's first
                // entry depends on the file.
                Durations = JsonFileService.LoadInterval().Where(p => p.Culture == AppResources.CultureApp && p.IsAppointment).ToList();
                OnPropertyChanged(nameof(Durations));
                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> GetPets(Guid? customer)
        {
            try
            {
                // With no customer an empty Pets list is set and no fetch runs.
                if (customer == default)
                {
                    Pets = new();
                    OnPropertyChanged(nameof(Pets));
                    return true;
                }
                // Pets are fetched for the given customer only and sorted by name; on failure
                // false is returned and Pets keeps its previous value.
                var data = await WebApiService.Client.GetPetsAsync(AuthenticationService.AuthenticatedUser.Company, customer: customer);
                Pets = data.OrderBy(p => p.Name).ToList();
                OnPropertyChanged(nameof(Pets));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public async Task<bool> GetServices()
        {
            try
            {
                if (InMemoryDataService.Services == null)
                {
                    // Shares the cache rule of GetCustomers: fetched once while null, then reused.
                    InMemoryDataService.Services = (await WebApiService.Client.GetServicesAsync(AuthenticationService.AuthenticatedUser.Company)).OrderBy(p => p.Name).ToList();
                }
                Services = InMemoryDataService.Services;
                OnPropertyChanged(nameof(Services));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when services are not loaded, none match, or the lookup throws.
        /// </summary>
        public Service GetService()
        {
            try
            {
                if (Services != null && Services.Any())
                {
                    return Services.Where(p => p.Oid == Appointment.Service).FirstOrDefault();
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        public async Task<bool> GetStaffs()
        {
            try
            {
                if (InMemoryDataService.Staffs == null)
                {
                    // Shares the cache rule of GetCustomers: fetched once while null, then reused.
                    InMemoryDataService.Staffs = (await WebApiService.Client.GetStaffsAsync(AuthenticationService.AuthenticatedUser.Company)).OrderBy(p => p.Name).ToList();
                }
                Staffs = InMemoryDataService.Staffs;
                OnPropertyChanged(nameof(Staffs));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public Staff GetStaff()
        {
            try
            {
                if (Staffs != null && Staffs.Any())
                {
                    // An assigned staff member wins, and otherwise the entry whose Oid equals the
                    // signed-in user's Oid is used; with neither, null is returned.
                    if (Appointment.Staff != null)
                    {
                        return Staffs.Where(p => p.Oid == Appointment.Staff).FirstOrDefault();
                    }
                    else if (AuthenticationService.AuthenticatedUser != null)
                    {
                        return Staffs.Where(p => p.Oid == AuthenticationService.AuthenticatedUser.Oid).FirstOrDefault();
                    }
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        public Pet GetPet()
        {
            try
            {
                if (Pets != null && Pets.Any())
                {
                    return Pets.Where(p => p.Oid == Appointment.Pet).FirstOrDefault();
                }
                return null;
            }
            catch
            {
                throw;
            }
        }

        public Interval GetDuration()
        {
            try
            {
                // Returns the first duration in the culture-filtered list, or null when it is
                // empty.
                return Durations.FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Picks the duration whose Code equals the given IntervalEnum value, or null when none
        /// matches.
        /// </summary>
        public Interval GetDurationByCode(IntervalEnum inteval)
        {
            try
            {
                return Durations.Where(p => p.Code == (int)inteval).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> GetCancellationReasons()
        {
            try
            {
                // Unlike the cached lists, reasons are fetched on every call and sorted by name,
                // and errors propagate to the caller.
                var data = await WebApiService.Client.GetCancellationReasonsAsync(AuthenticationService.AuthenticatedUser.Company, active: false);
                CancellationReasons = data.OrderBy(p => p.Name).ToList();
                OnPropertyChanged(nameof(CancellationReasons));
                return true;
            }
            catch
            {
                throw;
            }
        }

        public CancellationReason GetCancellationReason()
        {
            try
            {
                if (CancellationReasons != null && CancellationReasons.Any())
                {
                    // Returns null when reasons are not loaded, no reason matches the appointment,
                    // or the lookup throws.
                    return CancellationReasons.Where(p => p.Oid == Appointment.CancellationReason).FirstOrDefault();
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
    }
}
