/*
 * Fills the pet detail form when the page appears, but only if the device reports internet access.
 * It loads customers, genders, colors, breeds and pet types through the view model, then selects
 * the pet's current values in the combo boxes, auto-complete boxes and date picker. For a pet with
 * a non-empty Oid it also shows the notes tab and loads the notes. The isLoading and isLoaded
 * flags keep the load from running again once it has finished.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Storage;
using NorroLor;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui.Views;
using System;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dorrimex.Maui.Views.Pet;

public partial class PetDetailPage : ContentPage
{
    protected override async void OnAppearing()
    {
        try
        {
            // OnAppearing is async void, so a second appearance during one of the awaits below
            // would otherwise start an overlapping load.
            if (isLoading || isLoaded)
                return;

            isLoading = true;

            base.OnAppearing();

            if (AppHelper.IsInternetAvalaible())
            {
                BusyIndicator1.IsRunning = true;

                var _viewModel = this.BindingContext as PetDetailViewModel;

                // Customers are awaited before the combo box selections below read them; the other
                // Get calls are not awaited.
                await _viewModel.GetCustomers();
                _viewModel.GetGenders();
                _viewModel.GetColors();
                _viewModel.GetBreeds();
                _viewModel.GetPetTypes();

                ComboBoxGender.SelectedItem = _viewModel.GetGender();
                ComboBoxType.SelectedItem = _viewModel.GetPetType();
                ComboBoxCustomer.SelectedItem = _viewModel.GetCustomer();

                // The birthday is shown as local time, and the picker keeps its current date when
                // the pet has none.
                if (_viewModel.Pet?.Birthday != null)
                    DatePickerBirthday.Date = _viewModel.Pet.Birthday.Value.LocalDateTime;

                if (_viewModel.Pet.Breed != null)
                    AutoCompleteBreed.SelectedItem = _viewModel.GetBreed();

                if (_viewModel.Pet.Color != null)
                    AutoCompleteColor.SelectedItem = _viewModel.GetColor();

                if (_viewModel.Pet.Oid == Guid.Empty)
                {
                    TabItemNotes.IsVisible = false;
                }
                else
                {
                    TabItemNotes.IsVisible = true;
                    await LoadNotes();
                }

                BusyIndicator1.IsRunning = false;
                _viewModel = null;
            }
            else
            {
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
            }

            // Reached after either branch, so a page that showed the no-internet alert also counts
            // as loaded and does not retry on later appearances.
            isLoading = false;
            isLoaded = true;
        }
        catch (Exception ex)
        {
            // Clearing both flags lets the next OnAppearing run the whole load again; the alert
            // text comes from awaiting AppHelper.CheckError on the exception.
            isLoaded = false;
            isLoading = false;
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
        }
    }
}
