/*
 * Lists sales for the history page. GetData loads a date range into AllSales, DoQuery filters
 * AllSales into Sales by status without calling the API again, and Cancel sets a sale's status to
 * canceled on the server. GetSaleStatus must run before GetSaleStatu, which picks the "all" entry
 * from the loaded statuses.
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
    public class PointOfSaleHistoryViewModel : BaseViewModel
    {
        public List<SaleStatus> SaleStatus { get; set; }
        public List<Sale> Sales { get; set; }
        public List<Sale> AllSales { get; set; }
        public Command RefreshItemsCommand { get; set; }

        public PointOfSaleHistoryViewModel()
        {
            Title = AppResources.SaleHistory;
            Sales = new List<Sale>();
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }

        public async Task<bool> GetData(DateTime start, DateTime end)
        {
            try
            {
                ColorHelper.ResetColor();
                var sales = await WebApiService.Client.GetSalesAsync(AuthenticationService.AuthenticatedUser.Company, start, end, null, false, false, true);
                var lsales = new List<Sale>();
                // After a load, Sales and AllSales point to the same list. DoQuery builds a new
                // list only when filtering, so AllSales keeps every loaded sale.
                lsales.AddRange(sales.OrderBy(p => p.Date));
                this.AllSales = lsales;
                this.Sales = this.AllSales;
                OnPropertyChanged(nameof(Sales));
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// An Oid of -1 means the "all" entry and restores the full list. Otherwise sales are
        /// matched by status Code. A null status also restores the full list.
        /// </summary>
        public bool DoQuery(SaleStatus saleStatus)
        {
            try
            {
                if (saleStatus != null && saleStatus.Oid != -1)
                {
                    // GetData must have run first, because AllSales starts null. Each sale also
                    // needs a SaleStatusNavigation for the Code comparison.
                    this.Sales = this.AllSales.Where(p => p.SaleStatusNavigation.Code == saleStatus.Code).ToList();
                }
                else this.Sales = this.AllSales;
                OnPropertyChanged(nameof(Sales));
                return true;
            }
            catch
            {
                throw;
            }
        }

        public async static Task<bool> Cancel(Sale sale)
        {
            try
            {
                // The canceled status Oid comes from the local JSON status list. The navigation is
                // cleared so only the Oid is sent. The sale passed in stays changed even if the
                // PUT fails.
                sale.SaleStatus = JsonFileService.GetSaleStatus((int)SaleStatusEnum.Canceled).Oid;
                sale.SaleStatusNavigation = null;
                sale.RecordedOn = DateTime.UtcNow;
                sale.Operation = (int)OperationTypeEnum.Update;
                await WebApiService.Client.PutSaleAsync(sale.Oid, sale);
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
                // The range runs from the first of the current month at 00:00:00 to today at
                // 23:59:59, in local time. For example, a refresh on the 17th covers the 1st
                // through the end of the 17th.
                DateTime start = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
                DateTime end = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);
                await GetData(start, end);
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        public bool GetSaleStatus()
        {
            try
            {
                var saleStatus = new List<NorroLor.SaleStatus>();
                // Only statuses for the app's culture are kept, sorted by name. Any exception
                // returns false and leaves SaleStatus as it was.
                saleStatus.AddRange(JsonFileService.LoadSaleStatus(true).Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Name));
                this.SaleStatus = saleStatus;
                OnPropertyChanged(nameof(SaleStatus));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public NorroLor.SaleStatus GetSaleStatu()
        {
            try
            {
                // Returns null when SaleStatus has not been loaded, because the exception is
                // caught, or when no entry has the All code.
                return this.SaleStatus.Where(p => p.Code == (int)SaleStatusEnum.All).OrderBy(p => p.Name).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }
    }
}
