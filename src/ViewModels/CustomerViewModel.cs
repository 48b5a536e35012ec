/*
 * Loads the customers of the signed-in user's company from the web API and exposes them sorted by
 * name for binding. The refresh command runs that load and always clears IsRefreshing afterwards.
 * Delete is static and does not touch the loaded list, so callers reload with GetData to see the
 * change. Errors from the API are rethrown to the caller in every method.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class CustomerViewModel : BaseViewModel
    {
        public List<Customer> Customers { get; set; }
        public Command RefreshItemsCommand { get; set; }

        public CustomerViewModel()
        {
            Title = AppResources.Customers;

            Customers = new List<Customer>();
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }
        public async Task<bool> GetData()
        {
            try
            {
                Helpers.ColorHelper.ResetColor();
                var list = await WebApiService.Client.GetCustomersAsync(AuthenticationService.AuthenticatedUser.Company, null, null, null, false, false, false);
                // Customers is replaced with a new sorted list rather than changed in place, so
                // the change notification on the next line is what makes bindings see it.
                Customers = list.OrderBy(p => p.Name).ToList();
                OnPropertyChanged(nameof(Customers));
                return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public static async Task<bool> Delete(Customer customer)
        {
            try
            {
                // This is a soft delete: the record is sent back through PUT with IsActive false
                // and a fresh UTC RecordedOn instead of being removed.
                customer.IsActive = false;
                customer.RecordedOn = DateTime.UtcNow;
                customer.Operation = 1;
                await WebApiService.Client.PutCustomerAsync(customer.Oid, customer);
                // Clears the shared in-memory customer list once the PUT has succeeded, so it no
                // longer holds the record as it was before the delete.
                InMemoryDataService.Customers = null;
                return true;
            }
            catch (Exception ex)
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
                // Runs in finally so the refresh indicator stops even when GetData throws; the
                // exception still reaches the caller.
                IsRefreshing = false;
            }
        }
    }
}
