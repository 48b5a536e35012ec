/*
 * Backs a page for viewing, creating and deleting a single form of payment held by the bound
 * FormOfPaymentDetailViewModel. On first appearance it has the view model load the payment types
 * and selects the record's current type in the combo box. The toolbar handlers then read the name
 * entry and that selection, check connectivity, call the view model's persistence methods and
 * return to the previous page through Shell. The page's IsBusy flag makes a second tap do nothing
 * while a save or delete is running, and each caught error stops the busy indicator and shows an
 * alert.
 */
using System.Text;
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.FormOfPayment;

public partial class FormOfPaymentDetailPage : ContentPage
{
    /// <summary>
    /// Makes the load run once per page instance; it is reset only in the catch block, so a failed
    /// load is retried on the next appearance.
    /// </summary>
    bool isLoaded = false;
    /// <summary>
    /// Blocks re-entry while an earlier load on this page is still running.
    /// </summary>
    bool isLoading = false;

    public FormOfPaymentDetailPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Because this is async void, exceptions are caught here; none would reach an awaiting caller.
    /// </summary>
    protected override async void OnAppearing()
    {
        try
        {
            if (!isLoading)
            {
                if (!isLoaded)
                {
                    isLoading = true;
                    // base.OnAppearing is called only on the appearance that starts the load, not
                    // on later ones.
                    base.OnAppearing();
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;
                        var vm = BindingContext as FormOfPaymentDetailViewModel;
                        vm.GetFormOfPaymentTypes();

                        // Runs after GetFormOfPaymentTypes, so the type is looked up once the load
                        // call has returned.
                        ComboBoxType.SelectedItem = vm.GetFormOfPaymentType();

                        BusyIndicator1.IsRunning = false;
                    }
                    else
                    {
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }
                    isLoading = false;
                    // Set even when offline, so a first appearance without internet does not load
                    // the types again on later appearances.
                    isLoaded = true;
                }
            }
        }
        catch (Exception ex)
        {
            isLoaded = false;
            isLoading = false;
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
        }
    }

    /// <summary>
    /// Returns an empty string when the form is valid, otherwise one line per problem; a blank name
    /// and no selected type give two lines.
    /// </summary>
    public string IsValid()
    {
        StringBuilder result = new StringBuilder();

        // A name of only spaces counts as missing.
        if (string.IsNullOrEmpty(EntryName.Text) || string.IsNullOrWhiteSpace(EntryName.Text))
        {
            result.AppendLine(AppResources.NameRequired);
        }

        if (ComboBoxType.SelectedItem == null)
        {
            result.AppendLine(AppResources.TypeRequired);
        }

        return result.ToString();
    }


    private async void ToolbarItemDelete_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;
                if (AppHelper.IsInternetAvalaible())
                {
                    var vm = BindingContext as FormOfPaymentDetailViewModel;

                    // Only a saved record (non-empty Oid) for which AuthenticationService.Delete
                    // returns true gets the confirmation prompt; any other case goes back without
                    // deleting.
                    if (vm.FormOfPayment.Oid != Guid.Empty && AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.FormOfPayment))
                    {
                        bool result = await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No);
                        if (result)
                        {
                            BusyIndicator1.IsRunning = true;
                            await FormOfPaymentDetailViewModel.Delete(vm.FormOfPayment);
                            // The audit entry is written after the delete succeeds, with the
                            // record's Oid, code 3 and empty text.
                            await AuthenticationService.Audit(AppResources.FormOfPayment, 3, vm.FormOfPayment.Oid, "");
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
                            await Shell.Current.GoToAsync("..");
                        }
                        else
                        {
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                        }
                    }
                    else
                    {
                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;
                        await Shell.Current.GoToAsync("..");
                    }
                }
                else
                {
                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
            }
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }

    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;
                string isValid = IsValid();
                if (string.IsNullOrEmpty(isValid))
                {
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;

                        var vm = BindingContext as FormOfPaymentDetailViewModel;

                        // Related objects are cleared; the type link is then carried only by the
                        // FormOfPaymentType Oid set below.
                        vm.FormOfPayment.FormOfPaymentTypeNavigation = null;
                        vm.FormOfPayment.CompanyNavigation = null;
                        // A null Name is stored as an empty string.
                        if (string.IsNullOrEmpty(vm.FormOfPayment.Name))
                        {
                            vm.FormOfPayment.Name = string.Empty;
                        }

                        var selected = ComboBoxType.SelectedItem as FormOfPaymentType;
                        if (selected != null)
                        {
                            vm.FormOfPayment.FormOfPaymentType = selected.Oid;
                        }

                        // An empty Oid marks a new record, which gets the active flag, the
                        // signed-in user's company and a fresh Guid before New; an existing record
                        // goes to Update.
                        if (vm.FormOfPayment.Oid == Guid.Empty)
                        {
                            vm.FormOfPayment.IsActive = true;
                            vm.FormOfPayment.Company = AuthenticationService.AuthenticatedUser.Company;
                            vm.FormOfPayment.Oid = Guid.NewGuid();
                            await vm.New(vm.FormOfPayment);
                        }
                        else
                        {
                            await FormOfPaymentDetailViewModel.Update(vm.FormOfPayment);
                        }

                        BusyIndicator1.IsRunning = false;

                        await DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
                        await Shell.Current.GoToAsync("..");

                    }
                    else
                    {
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, isValid, AppResources.OK);
                }
                // Reached after navigation on success, and also after the offline and validation
                // alerts, so the page can be used again.
                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }

}
