/*
 * Lists the company's pets for the pets page. GetData fetches them from the web API sorted by
 * Name, and RefreshItemsCommand reruns it. Delete marks a pet inactive and PUTs it back.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels
{
    public class PetViewModel : BaseViewModel
    {
        #region Properties
        public List<Pet> Pets { get; set; }
        public Command RefreshItemsCommand { get; set; }
        #endregion
        #region Constructor
        public PetViewModel()
        {
            Title = AppResources.Pets;

            Pets = new List<Pet>();

            // Command Initialization
            RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
        }
        #endregion
        #region Methods
        public async Task<bool> GetData()
        {
            try
            {
                ColorHelper.ResetColor();

                // Each call replaces Pets with a new list sorted by Name, and the bound views are
                // notified.
                ICollection<Pet> data = await WebApiService.Client.GetPetsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, null, false, true); List<Pet> list = new();
                list.AddRange(data.OrderBy(p => p.Name).ToList());

                Pets = list;
                OnPropertyChanged(nameof(Pets));

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Static soft delete with no audit entry; the pet stays in Pets until GetData runs again.
        /// </summary>
        public static async Task<bool> Delete(Pet pet)
        {
            try
            {
                pet.IsActive = false;
                pet.RecordedOn = DateTime.UtcNow;
                pet.Operation = (int)ObjectState.Modified;
                await WebApiService.Client.PutPetAsync(pet.Oid, pet);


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
                // IsRefreshing is cleared in finally so the refresh indicator stops even when
                // loading throws.
                IsRefreshing = false;
            }
        }
        #endregion
    }
}
