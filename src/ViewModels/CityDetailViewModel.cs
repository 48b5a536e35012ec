/*
 * Backs a city edit screen. Navigation passes in a City through query attributes, and Update,
 * Delete and New write it to the web API with a UTC timestamp and an operation code. GetStates
 * loads a name-sorted list of states, and GetState looks up the city's State id in that list, so
 * GetStates must finish first.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using System.Threading.Tasks;
using System;

namespace Dorrimex.Maui.ViewModels
{
    public class CityDetailViewModel : BaseViewModel, IQueryAttributable
    {
        public List<State> States { get; set; }

        public City City { get; set; }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // A non-empty query must contain the City key or the indexer throws. A value of
            // another type becomes null and is replaced by a blank City below.
            if (query != null && query.Any())
                City = query[nameof(City)] as City;

            City ??= new City();

            // A city whose Oid is empty is treated as new and gets the new-city title; any other
            // city is titled with its own name.
            if (City?.Oid != Guid.Empty)
                Title = City?.Name;
            else
                Title = AppResources.NewCity;

            OnPropertyChanged(nameof(City));
        }

        public static async Task<bool> Update(City city)
        {
            try
            {
                city.RecordedOn = DateTime.UtcNow;
                city.Operation = (int)DorleVo.Data.Enums.OperationEnum.Update;
                await WebApiService.Client.PutCityAsync(city.Oid, city);

                await AuthenticationService.Audit(AppResources.City, 2, city.Oid, string.Empty);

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
                // Deleting only deactivates the record and sends it as an update. Unlike Update,
                // it writes no audit entry.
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

        public async Task<bool> New(City city)
        {
            try
            {
                city.RecordedOn = DateTime.UtcNow;
                city.Operation = (int)DorleVo.Data.Enums.OperationEnum.New;
                city.IsActive = true;
                await WebApiService.Client.PostCityAsync(city);

                await AuthenticationService.Audit(AppResources.City, 1, city.Oid, string.Empty);

                return true;
            }
            catch
            {
                // On failure, the view model's own City, which need not be the argument, has its
                // Oid reset to Guid.Empty before the exception propagates.
                if (City != null)
                    City.Oid = Guid.Empty;

                throw;
            }
        }

        public async Task<bool> GetStates()
        {
            try
            {
                var result = await WebApiService.Client.GetStatesAsync(AuthenticationService.AuthenticatedUser.Company, false, true);
                States = result.OrderBy(p => p.Name).ToList();

                OnPropertyChanged(nameof(States));

                return true;
            }
            catch
            {
                throw;
            }
        }

        public State GetState()
        {
            try
            {
                // Returns null while States is null or empty, and also when no state matches
                // City.State. City must already be set.
                return States?.Any() == true ? States.Where(p => p.Oid == City.State).FirstOrDefault() : null;
            }
            catch
            {
                throw;
            }
        }
    }
}
