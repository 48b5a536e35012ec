/*
 * Loads the signed-in user's company cash flows for a date range from the web API, sorts them by
 * date and publishes the list. A refresh command fetches the current month up to today and always
 * clears the refreshing flag afterwards.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;
using System.Collections.Generic;
using Dorrimex.Maui.Helpers;
using System.Threading.Tasks;
using System;
using System.Linq;
using Microsoft.Maui.Controls;

namespace Dorrimex.Maui.ViewModels
{
    public class CashFlowViewModel : BaseViewModel
    {
        public List<CashFlow> CashFlows { get; set; }

        public Command RefreshItemsCommand { get; set; }

        public CashFlowViewModel()
        {
            Title = AppResources.CashFlow;
            CashFlows = new List<CashFlow>();
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }

        public async Task<bool> GetData(DateTime start, DateTime end)
        {
            try
            {
                ColorHelper.ResetColor();

                var result = await WebApiService.Client.GetCashFlowsAsync(AuthenticationService.AuthenticatedUser.Company, start, end,
                    null, false, true);

                // The list is replaced rather than edited in place, so the property-changed call
                // below is what makes bound views show the new items.
                CashFlows = result.OrderBy(p => p.Date).ToList();

                OnPropertyChanged(nameof(CashFlows));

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
                // The range runs from the first of the current month at midnight to today at
                // 23:59:59 local time. On day 14 of a month it covers days 1 through 14 inclusive.
                var start = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);

                var end = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);

                await GetData(start, end);
            }
            finally
            {
                IsRefreshing = false;
            }
        }
    }
}
