/*
 * Lists the company's suppliers for a pull-to-refresh page and offers a soft delete. The
 * constructor starts with an empty list and wires RefreshItemsCommand to
 * ExecuteRefreshItemsCommand, which reloads the list through GetData.
 */
using NorroLor;
using Microsoft.Maui;
namespace Dorrimex.Maui.ViewModels
{
    public class SupplierViewModel : BaseViewModel
    {
        public SupplierViewModel()
        {
            Title = Resources.Strings.AppResources.Suppliers;
            Suppliers = new List<Supplier>();
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }
        public List<Supplier> Suppliers { get; set; }
        public Command RefreshItemsCommand { get; set; }
        public async Task<bool> GetData()
        {
            try
            {
                Helpers.ColorHelper.ResetColor();
                ICollection<Supplier> query = await WebApiService.Client.GetSuppliersAsync(AuthenticationService.AuthenticatedUser.Company, null, false, true);
                var list = new List<Supplier>();
                // Results are sorted by name into a new list that replaces Suppliers; the
                // notification below is how bindings learn of the new instance.
                list.AddRange(query.OrderBy(x => x.Name));
                Suppliers = list;
                OnPropertyChanged(nameof(Suppliers));
                return true;
            }
            catch
            {
                throw;
            }
        }
        public static async Task<bool> Delete(Supplier supplier)
        {
            try
            {
                // Soft delete: the supplier is sent back inactive as an update rather than
                // removed.
                supplier.IsActive = false;
                supplier.RecordedOn = DateTime.UtcNow;
                supplier.Operation = (int)DorleVo.Data.Enums.OperationTypeEnum.Update;
                await WebApiService.Client.PutSupplierAsync(supplier.Oid, supplier);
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
