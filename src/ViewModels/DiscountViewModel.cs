/*
 * Loads the active discounts of the signed-in user's company from the web API and exposes them
 * sorted by name. The refresh command runs that load and clears IsRefreshing whatever the outcome.
 * Delete is static and marks a discount inactive without updating the loaded list, so callers call
 * GetData again to see the change.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class DiscountViewModel : BaseViewModel
    {
        public List<Discount> Discounts { get; set; }
        public Command RefreshItemsCommand { get; set; }

        public DiscountViewModel()
        {
            Title = AppResources.Discounts;

            Discounts = new List<Discount>();
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }
        public async Task<bool> GetData()
        {
            try
            {
                Helpers.ColorHelper.ResetColor();
                var list = await WebApiService.Client.GetDiscountsAsync(AuthenticationService.AuthenticatedUser.Company, false, true, false, null);
                // A new sorted list replaces Discounts, and the following OnPropertyChanged is
                // what tells bindings it changed.
                Discounts = list.OrderBy(p => p.Name).ToList();
                OnPropertyChanged(nameof(Discounts));
                return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public static async Task<bool> Delete(Discount discount)
        {
            try
            {
                // Soft delete through PUT; unlike the customer delete, no in-memory cache is
                // cleared afterwards.
                discount.IsActive = false;
                discount.RecordedOn = DateTime.UtcNow;
                discount.Operation = 1;
                await WebApiService.Client.PutDiscountAsync(discount.Oid, discount);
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
                // In finally so the refresh indicator stops even when the load throws.
                IsRefreshing = false;
            }
        }
    }
}
