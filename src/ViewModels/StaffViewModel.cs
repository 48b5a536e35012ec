/*
 * Lists the company's staff for a pull-to-refresh page and offers a soft delete. The constructor
 * starts with an empty list and wires RefreshItemsCommand to ExecuteRefreshItemsCommand, which
 * reloads the list through GetData.
 */
using NorroLor;
using Microsoft.Maui;

namespace Dorrimex.Maui.ViewModels
{
    public class StaffViewModel : BaseViewModel
    {
        public StaffViewModel()
        {
            Title = Resources.Strings.AppResources.Staffs;
            Staffs = new List<Staff>();
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }
        public List<Staff> Staffs { get; set; }
        public Command RefreshItemsCommand { get; set; }
        public async Task<bool> GetData()
        {
            try
            {
                Helpers.ColorHelper.ResetColor();
                ICollection<Staff> query = await WebApiService.Client.GetStaffsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, null, null, null, false, true);
                var list = new List<Staff>();
                // Results are sorted by name into a new list that replaces Staffs; the
                // notification below is how bindings learn of the new instance.
                list.AddRange(query.OrderBy(x => x.Name));
                Staffs = list;
                OnPropertyChanged(nameof(Staffs));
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
                // Soft delete: the member is sent back inactive as an update, and the in-memory
                // staff list is dropped so it does not keep this member as active.
                staff.IsActive = false;
                staff.RecordedOn = DateTime.UtcNow;
                staff.Operation = (int)DorleVo.Data.Enums.OperationTypeEnum.Update;
                await WebApiService.Client.PutStaffAsync(staff.Oid, staff);
                InMemoryDataService.Staffs = null;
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
                await GetData();

            }
            finally
            {
                // Runs even when GetData throws, so the refresh indicator stops while the
                // exception still propagates.
                IsRefreshing = false;
            }
        }
    }
}
