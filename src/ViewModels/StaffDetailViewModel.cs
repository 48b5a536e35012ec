/*
 * Backs the page that shows, creates, edits or deactivates a single staff member. Shell navigation
 * passes the record through ApplyQueryAttributes, which sets Staff and the title. The static
 * Update, Delete, CheckEmailInUse and GetTotalOfStaff methods work on whatever is passed in, while
 * New and GetRole also use the bound Staff. Writes go to the web API with a UTC timestamp and an
 * operation code, and inserts and updates add an audit entry afterwards. GetRoles must run before
 * GetRole can find a match.
 */
using NorroLor;

namespace Dorrimex.Maui.ViewModels
{
    public class StaffDetailViewModel : BaseViewModel, IQueryAttributable
    {
        public List<Role> Roles { get; set; }
        public Staff Staff { get; set; }
        public StaffDetailViewModel()
        {
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Any())
            {
                // A non-empty query without a "Staff" key throws; a value of another type becomes
                // null and is replaced by a new Staff below.
                Staff = query["Staff"] as Staff;
            }

            Staff ??= new Staff();

            // An empty Oid marks an unsaved record, which gets the new-staff title instead of a
            // name.
            if (Staff?.Oid != Guid.Empty)
            {
                Title = Staff?.Name;
            }
            else
            {
                Title = Resources.Strings.AppResources.NewStaff;
            }
            OnPropertyChanged(nameof(Staff));
        }
        public static async Task<bool> Update(Staff staff)
        {
            try
            {
                // Errors from the PUT or the audit call propagate unchanged, so true is the only
                // value returned.
                staff.RecordedOn = DateTime.UtcNow;
                staff.Operation = (int)DorleVo.Data.Enums.OperationTypeEnum.Update;
                await WebApiService.Client.PutStaffAsync(staff.Oid, staff);
                await AuthenticationService.Audit(Resources.Strings.AppResources.Staff, (int)DorleVo.Data.Enums.AuditTypeEnum.Update, staff.Oid);
                return true;
            }
            catch
            {
                throw;
            }
        }
        public static async Task<bool> Delete(Staff staff)
        {
            try
            {
                // Soft delete: the record is sent back inactive as an update rather than removed,
                // and no audit entry is written.
                staff.IsActive = false;
                staff.RecordedOn = DateTime.UtcNow;
                staff.Operation = (int)DorleVo.Data.Enums.OperationTypeEnum.Update;
                await WebApiService.Client.PutStaffAsync(staff.Oid, staff);
                // The in-memory staff list is dropped so it does not keep showing this member as
                // active.
                InMemoryDataService.Staffs = null;
                return true;
            }
            catch
            {
                throw;
            }
        }
        public static async Task<bool?> CheckEmailInUse(string email)
        {
            try
            {
                // The address is trimmed before the API check; a null email throws here. On
                // success the nullable result always holds a value.
                bool inUse = await WebApiService.Client.ExistEmailAsync(email.Trim());
                return inUse;
            }
            catch
            {
                throw;
            }
        }
        public static async Task<int> GetTotalOfStaff()
        {
            try
            {
                // Uses the same query arguments as StaffViewModel.GetData, so the count matches
                // that list.
                ICollection<Staff> staffs = await WebApiService.Client.GetStaffsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, null, null, null, false, true);
                return staffs.Count;
            }
            catch
            {
                throw;
            }
        }
        public async Task<bool> New(Staff staff, string passwordPlainText)
        {
            try
            {
                staff.RecordedOn = DateTime.UtcNow;
                // Inserts use the Document operation code and start active; the audit below uses
                // the Oid already on the object, as the Post result is not read.
                staff.Operation = (int)DorleVo.Data.Enums.OperationTypeEnum.Document;
                staff.IsActive = true;
                await WebApiService.Client.PostStaffAsync(staff);
                //Correo de notificación
                await NotificationService.Notification(DorleVo.Data.Enums.NotificationEnum.App, Staff.Email, 0, Helpers.UserHelper.Base64Encode(passwordPlainText), "", "", null);
                await AuthenticationService.Audit(Resources.Strings.AppResources.Staff, (int)DorleVo.Data.Enums.AuditTypeEnum.Insert, staff.Oid);
                return true;
            }
            catch
            {
                // On failure the bound Staff's Oid is reset to empty so it counts as new again
                // under the ApplyQueryAttributes test; the exception still propagates.
                if(Staff != null)
                    Staff.Oid = Guid.Empty;
                throw;
            }
        }
        public static async Task<bool> InsertNewStaffLocation(Guid staff)
        {
            try
            {
                // Links a staff member to the signed-in user's company and current location with a
                // new client-side Oid; the location falls back to its type's default when the user
                // has none.
                var operators = new StaffLocation()
                {
                    Location = AuthenticationService.AuthenticatedUser.Location.GetValueOrDefault(),
                    Company = AuthenticationService.AuthenticatedUser.Company,
                    Staff = staff,
                    Oid = Guid.NewGuid(),
                    IsActive = true,
                    RecordedOn = DateTime.UtcNow,
                    Operation = (int)DorleVo.Data.Enums.OperationTypeEnum.Document
                };
                await WebApiService.Client.PostStaffLocationAsync(operators);
                return true;
            }
            catch
            {
                // Unlike the other writes here, any failure is swallowed and reported as false.
                return false;
            }
        }
        public async Task<bool> GetRoles()
        {
            try
            {
                ICollection<Role> roles = await WebApiService.Client.GetRolesAsync(AuthenticationService.AuthenticatedUser.Company, false);
                var list = new List<Role>();
                // Roles are sorted by name and replace any earlier list.
                list.AddRange(roles.OrderBy(x => x.Name));
                Roles = list;
                OnPropertyChanged(nameof(Roles));
                return true;
            }
            catch
            {
                throw;
            }
        }
        public Role GetRole()
        {
            try
            {

                // Returns null when Roles was never loaded or is empty, or when no role's Oid
                // equals Staff.Role.
                if (Roles?.Count() > 0)
                {
                    return Roles.Where(p => p.Oid == Staff.Role).FirstOrDefault();
                }
                return null;
            }
            catch
            {
                throw;
            }
        }
    }
}
