/*
 * Lets the user edit, create or delete a supplier held by the page's SupplierDetailViewModel. On
 * first appearance it loads the city list and preselects the supplier's city. Save validates the
 * name and email, turns null text fields into empty strings and copies the chosen city's Oid. It
 * then creates or updates the supplier, depending on whether the Oid is empty. Delete checks the
 * user's permission, asks for confirmation, then deletes and audits the supplier. isLoaded and
 * isLoading guard the one-time load, while IsBusy keeps the toolbar handlers from running twice at
 * once.
 */
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.Helpers;
using Microsoft.Maui;
using DorleVo.Data.Enums;

using Syncfusion.Maui.Inputs;
using Debug = System.Diagnostics.Debug;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Scheduler;


namespace Dorrimex.Maui.Views.Supplier;

public partial class SupplierDetailPage : ContentPage
{


    /// <summary>
    /// Set after the first load so later appearances skip reloading the cities; cleared on failure
    /// so the next appearance retries.
    /// </summary>
    bool isLoaded = false;
    /// <summary>
    /// Blocks a second OnAppearing from starting while the awaited load is still in progress.
    /// </summary>
    bool isLoading = false;

    public SupplierDetailPage()
    {
        InitializeComponent();

    }


    protected override async void OnAppearing()
    {
        try
        {
            if (!isLoading)
            {
                if (!isLoaded)
                {
                    isLoading = true;
                    base.OnAppearing();

                    if (!AppHelper.IsInternetAvalaible())
                    {

                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);

                    }
                    else
                    {

                        
                            BusyIndicator1.IsRunning = true;
                            // The cast throws if BindingContext is not a SupplierDetailViewModel;
                            // the catch below then shows the error and resets the flags.
                            var vm = (SupplierDetailViewModel)BindingContext;
                            // The cities are awaited before setting SelectedItem so that the item
                            // returned by GetCity can match an entry already in the list.
                            await vm.GetCities();
                            ComboBoxCity.SelectedItem = vm.GetCity();
                            BusyIndicator1.IsRunning = false;
                        

                    }
                    isLoading = false;
                    isLoaded = true;
                }
            }

        }
        catch (Exception ex)
        {
            // Clearing both flags lets the next appearance attempt the load again.
            isLoaded = false;
            isLoading = false;
            BusyIndicator1.IsRunning = false;
            var msg = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, msg, AppResources.OK);
        }
    }
    /// <summary>
    /// Returns an empty string when the input is valid, otherwise one line per failure. Callers
    /// test the result with IsNullOrEmpty. For example, a blank name and the email "abc" give two
    /// lines if IsValidEmail rejects "abc".
    /// </summary>
    public string IsValid()
    {
        var msg = new System.Text.StringBuilder();

       
        // IsNullOrWhiteSpace alone would cover both tests; a name of only spaces fails.
        if (string.IsNullOrEmpty(EntryName.Text) || string.IsNullOrWhiteSpace(EntryName.Text))
        {

            msg.AppendLine(AppResources.NameRequired);
        }
        
        // Email is optional, so it is checked only when something was entered.
        if (!string.IsNullOrEmpty(EntryEmail.Text))
        {
            if(!AppHelper.IsValidEmail(EntryEmail.Text))
            msg.AppendLine(AppResources.EmailNotValid);
        }
       
        return msg.ToString();
    }

    private async void ToolbarItemDelete_Clicked(object sender, EventArgs e)
    {
        try
        {
            // IsBusy stops a second tap from starting another delete while this one is awaiting.
            if (!IsBusy)
            {
                IsBusy = true;

                if (!AppHelper.IsInternetAvalaible())
                {
                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
                else
                {
                    var vm = (SupplierDetailViewModel)BindingContext;

                  
                    // Only a saved supplier (non-empty Oid) that the current user may delete goes
                    // to confirmation. A new, unsaved supplier or a user without the permission
                    // just returns to the previous page.
                    if (vm.Supplier.Oid != Guid.Empty && AuthenticationService.Delete(EntityEnum.Supplier))
                    {
                        if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                        {

                            BusyIndicator1.IsRunning = true;

                            await SupplierDetailViewModel.Delete(vm.Supplier);

                            // The audit entry is written after the delete succeeds, using the
                            // supplier's Oid and the delete action code.
                            await AuthenticationService.Audit(AppResources.Supplier, (int)ActionCodeEnum.delete, vm.Supplier.Oid, "");

                            BusyIndicator1.IsRunning = false;

                            await DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
                            await Shell.Current.GoToAsync("..");
                        }
                        else
                        {
                            // Cancelled: reset the busy state and stay on the page.
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                            return;

                        }


                    }
                    else
                    {

                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;
                        await Shell.Current.GoToAsync("..");
                    }
                }


            }

        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            var msg = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, msg, AppResources.OK);
        }
    }
    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {

        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                // Validation runs before the connectivity check, so invalid input is reported even
                // when offline.
                var msg = IsValid();


                if (string.IsNullOrEmpty(msg))
                {

                    if (!AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }
                    else
                    {

                        BusyIndicator1.IsRunning = true;
                        var vm = (SupplierDetailViewModel)BindingContext;
                        // Clears the related objects, leaving the City and Company key fields to
                        // carry those links in the saved data.
                        vm.Supplier.CityNavigation = null;
                        vm.Supplier.CompanyNavigation = null;

                        // Each optional text field that is null is replaced with an empty string,
                        // so none is null when saved.
                        if (string.IsNullOrEmpty(vm.Supplier.Name))
                            vm.Supplier.Name = string.Empty;

                        if (string.IsNullOrEmpty(vm.Supplier.Id))
                            vm.Supplier.Id = string.Empty;

                        if (string.IsNullOrEmpty(vm.Supplier.Email))
                            vm.Supplier.Email = string.Empty;

                        if (string.IsNullOrEmpty(vm.Supplier.Mobile))
                            vm.Supplier.Mobile = string.Empty;

                        if (string.IsNullOrEmpty(vm.Supplier.Phone))
                            vm.Supplier.Phone = string.Empty;

                        if (string.IsNullOrEmpty(vm.Supplier.Website))
                            vm.Supplier.Website = string.Empty;

                        if (string.IsNullOrEmpty(vm.Supplier.Address))
                            vm.Supplier.Address = string.Empty;

                        if (string.IsNullOrEmpty(vm.Supplier.Address2))
                            vm.Supplier.Address2 = string.Empty;

                         if (string.IsNullOrEmpty(vm.Supplier.ZipCode))
                            vm.Supplier.ZipCode = string.Empty;

                         if (string.IsNullOrEmpty(vm.Supplier.Note))
                            vm.Supplier.Note = string.Empty;




                        // If no city is selected, or the item is not a City, the supplier keeps
                        // its current City value.
                        var city = ComboBoxCity.SelectedItem as NorroLor.City;

                        if (city != null)
                            vm.Supplier.City = city.Oid;



                        // An empty Oid marks a new supplier. It gets a fresh Guid, is set active
                        // with no contact, takes the signed-in user's company and is inserted
                        // through vm.New. Existing suppliers go through the static Update.
                        if (vm.Supplier.Oid == Guid.Empty)
                        {
                            vm.Supplier.HasContact = false;
                            vm.Supplier.Oid = Guid.NewGuid();
                            vm.Supplier.IsActive = true;
                            vm.Supplier.Company = AuthenticationService.AuthenticatedUser.Company;                            

                            await vm.New(vm.Supplier);
                        }
                        else
                        {
                          
                            await SupplierDetailViewModel.Update(vm.Supplier);
                        }



                        BusyIndicator1.IsRunning = false;

                        await DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
                        await Shell.Current.GoToAsync("..");

                    }
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, msg, AppResources.OK);
                }

                // Reached after the validation-failure and offline paths, and after navigation on
                // success, so the page accepts another tap.
                IsBusy = false;
            }



        }
        catch (Exception ex)
        {
            // Any failure, including the failed cast or save, resets the busy state before the
            // error message is shown.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            var msg = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, msg, AppResources.OK);
        }



    }


}
