/*
 * Edits the items of an existing sale. Navigation supplies the sale, GetSaleItems loads its items
 * from the web API, and the static Update and Delete save the sale and deactivate an item.
 * ProductStockCancel passes a Delete operation and the item's quantity to
 * PointOfSaleService.ProductStock for each product the item stands for, found directly or through
 * its service or package.
 */
using NorroLor;
using DorleVo.Data.Enums;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Dorrimex.Maui.ViewModels
{
    public class PointOfSaleItemViewModel : BaseViewModel, IQueryAttributable
    {
        public IList<SaleItem> SaleItems { get; set; }
        public Sale Sale { get; set; }
        public Command RefreshItemsCommand { get; set; }

        public PointOfSaleItemViewModel()
        {
            Title = AppResources.Items;
            SaleItems = new List<SaleItem>();
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // Only the "Sale" key is read, and the indexer throws if a non-empty query lacks it.
            if (query != null && query.Any())
            {
                Sale = query["Sale"] as Sale;
            }
            if (this.Sale == null) this.Sale = new Sale();
            OnPropertyChanged(nameof(Sale));
        }

        public async Task<bool> GetSaleItems()
        {
            try
            {
                ColorHelper.ResetColor();
                // With no sale or an empty Oid, SaleItems keeps its current list, empty from the
                // constructor, but the change is still announced.
                if (Sale != null)
                if (Sale.Oid != Guid.Empty)
                {
                    var sales = await WebApiService.Client.GetSaleItemsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, Sale.Oid, false, false, true);
                    SaleItems = sales.OrderBy(p => p.RecordedOn).ToList();
                }
                OnPropertyChanged(nameof(SaleItems));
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
                await GetSaleItems();
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        public async static Task<bool> Update(Sale sale)
        {
            try
            {
                sale.RecordedOn = DateTime.UtcNow;
                sale.Operation = (int)OperationTypeEnum.Update;
                await WebApiService.Client.PutSaleAsync(sale.Oid, sale);
                // The audit entry is written only after the PUT succeeds.
                await AuthenticationService.Audit(AppResources.Sale, 2, sale.Oid, "");
                return true;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> Delete(SaleItem saleItem)
        {
            try
            {
                // Deletion is a soft delete: the item is marked inactive and sent as an Update
                // through the PUT call.
                saleItem.IsActive = false;
                saleItem.RecordedOn = DateTime.UtcNow;
                saleItem.Operation = (int)OperationTypeEnum.Update;
                await WebApiService.Client.PutSaleItemAsync(saleItem.Oid, saleItem);
                return true;
            }
            catch
            {
                throw;
            }
        }

        public async Task<bool> ProductStockCancel(SaleItem saleItem)
        {
            try
            {
                // Only the first non-null of Product, Service and Package is used, in that order.
                // A package with 2 services of 3 products each makes 6 ProductStock calls, each
                // with the item's full quantity. The owning Sale must be set, since its Location
                // is passed on.
                if (saleItem.Product != null)
                    await PointOfSaleService.ProductStock(Sale.Location, saleItem.Product, (int)OperationTypeEnum.Delete, saleItem.Quantity, saleItem.ProductNavigation.HasStock);
                else if (saleItem.Service != null)
                {
                    var serviceProducts = await WebApiService.Client.GetServiceProductsAsync(AuthenticationService.AuthenticatedUser.Company, saleItem.Service, null, false, true);
                    foreach (var serviceProduct in serviceProducts)
                        await PointOfSaleService.ProductStock(Sale.Location, serviceProduct.Product, (int)OperationTypeEnum.Delete, saleItem.Quantity, serviceProduct.ProductNavigation.HasStock);
                }
                else if (saleItem.Package != null)
                {
                    var packageServices = await WebApiService.Client.GetPackageServicesAsync(AuthenticationService.AuthenticatedUser.Company, saleItem.Package, null, false, true);
                    foreach (var packageService in packageServices)
                    {
                        var serviceProducts = await WebApiService.Client.GetServiceProductsAsync(AuthenticationService.AuthenticatedUser.Company, packageService.Service, null, false, true);
                        foreach (var serviceProduct in serviceProducts)
                            await PointOfSaleService.ProductStock(Sale.Location, serviceProduct.Product, (int)OperationTypeEnum.Delete, saleItem.Quantity, serviceProduct.ProductNavigation.HasStock);
                    }
                }
                return true;
            }
            catch
            {
                // Unlike the other methods here, failures return false instead of throwing.
                // ProductStock calls completed before the failure stay applied.
                return false;
            }
        }
    }
}
