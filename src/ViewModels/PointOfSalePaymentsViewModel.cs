/*
 * Shows the payments of one sale. ApplyQueryAttributes receives the Sale, and GetSalePayments
 * loads its payments ordered by RecordedOn. The refresh command reruns that load and clears
 * IsRefreshing even when the load throws. Static Update and Delete send a Sale or a SalePayment
 * back with a PUT, and Update also writes an audit entry.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System.Linq;

namespace Dorrimex.Maui.ViewModels
{
    public class PointOfSalePaymentsViewModel : BaseViewModel, IQueryAttributable
    {
        public List<SalePayment> SalePayments { get; set; }
        public Sale Sale { get; set; }
        public Command RefreshItemsCommand { get; set; }

        public PointOfSalePaymentsViewModel()
        {
            Title = AppResources.Payments;
            SalePayments = new();

            // The refresh command is built by the base class helper around
            // ExecuteRefreshItemsCommand.
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null && query.Any())
            {
                // A non-empty query without a "Sale" key throws KeyNotFoundException. A missing or
                // mistyped value falls back to a new Sale below.
                Sale = query["Sale"] as Sale;
            }

            if (Sale == null)
            {
                Sale = new();
            }

            OnPropertyChanged(nameof(Sale));
        }

        public async Task<bool> GetSalePayments()
        {
            try
            {
                ColorHelper.ResetColor();

                if (Sale != null)
                {
                    // Payments are fetched only for a saved sale. For a Sale with an empty Oid,
                    // SalePayments keeps its previous contents, initially the empty list from the
                    // constructor, and the change notification is still raised.
                    if (Sale?.Oid != null && Sale?.Oid != Guid.Empty)
                    {
                        var items = await WebApiService.Client.GetSalePaymentsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, Sale.Oid, null, false, true);

                        this.SalePayments = new();
                        this.SalePayments.AddRange(items.OrderBy(p => p.RecordedOn));
                    }
                }

                OnPropertyChanged(nameof(SalePayments));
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
                await GetSalePayments();
            }
            finally
            {
                // The finally block clears the refresh indicator even when the load throws, and
                // the exception still reaches the caller.
                IsRefreshing = false;
            }
        }

        public static async Task<bool> Update(Sale sale)
        {
            try
            {
                sale.RecordedOn = DateTime.UtcNow;
                sale.Operation = 1;

                await WebApiService.Client.PutSaleAsync(sale.Oid, sale);

                // The audit entry with action code 2 is written only after the PUT has succeeded.
                await AuthenticationService.Audit(AppResources.Sale, 2, sale.Oid);

                return true;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> Delete(SalePayment salePayment)
        {
            try
            {
                // Deletion is soft: the payment is marked inactive and sent with the same PUT as
                // an update, and no audit entry is written.
                salePayment.IsActive = false;
                salePayment.RecordedOn = DateTime.UtcNow;
                salePayment.Operation = 1;

                await WebApiService.Client.PutSalePaymentAsync(salePayment.Oid, salePayment);

                return true;
            }
            catch
            {
                throw;
            }
        }
    }
}
