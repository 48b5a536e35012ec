/*
 * Loads the company's cancellation reasons, sorted by name, for the list page and lets the page
 * deactivate one. The refresh command reloads through the base RefreshCommand, so a failed reload
 * keeps the previous list.
 */
using NorroLor;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class CancellationReasonViewModel : BaseViewModel
    {
        public List<CancellationReason> CancellationReasons { get; set; }

        public Command RefreshItemsCommand { get; set; }
        public CancellationReasonViewModel()
        {
            Title = AppResources.CancellationReasons;
            CancellationReasons = [];
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }

        /// <summary>
        /// Any web API error is rethrown; the list is replaced, with a change notification, only
        /// after the new data has arrived.
        /// </summary>
        public async Task<bool> GetData()
        {
            try
            {
                ColorHelper.ResetColor();
                ICollection<CancellationReason> cancellationReasons = await WebApiService.Client.GetCancellationReasonsAsync(
                    AuthenticationService.AuthenticatedUser.Company, false);
                List<CancellationReason> _Lst = [];
                _Lst.AddRange([.. cancellationReasons.OrderBy(p => p.Name)]);
                CancellationReasons = _Lst;
                OnPropertyChanged(nameof(CancellationReasons));
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This is a soft delete: the record stays on the server with IsActive set to false and is
        /// sent by PUT with a UTC timestamp. CancellationReasons itself is not changed here.
        /// </summary>
        public static async Task<bool> Delete(CancellationReason cancellationReason)
        {
            try
            {
                cancellationReason.IsActive = false;
                cancellationReason.RecordedOn = DateTime.UtcNow;
                cancellationReason.Operation = 1;
                await WebApiService.Client.PutCancellationReasonAsync(cancellationReason.Oid, cancellationReason);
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
                // This runs even when GetData throws, so the spinner always stops.
                IsRefreshing = false;
            }
        }
    }
}
