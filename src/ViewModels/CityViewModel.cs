/*
 * Lists the signed-in user's company cities, fetched from the web API and sorted by name. It
 * provides a refresh command that reloads them and a static delete that deactivates a city.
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
    public class CityViewModel : BaseViewModel
    {
        public List<City> Cities { get; set; }

        public Command RefreshItemsCommand { get; set; }

        public CityViewModel()
        {
            Title = AppResources.Cities;
            Cities = new List<City>();
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }

        public async Task<bool> GetData()
        {
            try
            {
                ColorHelper.ResetColor();

                var result = await WebApiService.Client.GetCitiesAsync(AuthenticationService.AuthenticatedUser.Company, null, false, true);
                // A new sorted list replaces the old one, so the property-changed notification
                // below is what refreshes bound views.
                Cities = result.OrderBy(p => p.Name).ToList();

                OnPropertyChanged(nameof(Cities));

                return true;
            }
            catch
            {
                throw;
            }
        }

        public static async Task<bool> Delete(City city)
        {
            try
            {
                // The city is kept but marked inactive and sent as an update, the same write that
                // CityDetailViewModel.Delete performs.
                city.IsActive = false;
                city.RecordedOn = DateTime.UtcNow;
                city.Operation = (int)DorleVo.Data.Enums.OperationEnum.Update;
                await WebApiService.Client.PutCityAsync(city.Oid, city);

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
                // This runs in finally so the refreshing flag is cleared even when GetData throws;
                // the exception still leaves the command.
                IsRefreshing = false;
            }
        }
    }
}
