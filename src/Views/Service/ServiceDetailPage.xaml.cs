/*
 * Code-behind for a page that edits one service record held by the ServiceDetailViewModel in
 * BindingContext. The save and delete toolbar handlers both use the page's IsBusy flag to block
 * re-entry, check connectivity through AppHelper, and run BusyIndicator1 while they await the view
 * model. Save first checks the entry fields with IsValid, then fills defaults and either creates
 * or updates depending on whether Oid is empty. Delete asks for confirmation and then writes an
 * audit entry. Both go back one level on success and show any exception as an error alert.
 */
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using System.Text;
namespace Dorrimex.Maui.Views.Service;

public partial class ServiceDetailPage : ContentPage
{
    public ServiceDetailPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Returns one localized message per failed rule, each on its own line, and an empty string
    /// when the fields are valid; for example, a blank name with price 0 yields NameRequired
    /// followed by PriceMore0.
    /// </summary>
    public string IsValid()
    {
        StringBuilder result = new StringBuilder();

        // A name made only of spaces fails here as well.
        if (string.IsNullOrEmpty(EntryName.Text) || string.IsNullOrWhiteSpace(EntryName.Text))
        {
            result.AppendLine(AppResources.NameRequired);
        }

        // The sign check runs only when a price is present, so at most one price message is added.
        if (NumericEntryPrice.Value is null)
        {
            result.AppendLine(AppResources.PriceRequired);
        }
        else
        {
            if (NumericEntryPrice.Value <= 0)
            {
                result.AppendLine(AppResources.PriceMore0);
            }
        }

        return result.ToString();
    }

    private async void ToolbarItemDelete_Clicked(object sender, EventArgs e)
    {
        try
        {
            // A tap that arrives while an earlier one is still being awaited is ignored silently.
            if (!IsBusy)
            {
                IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    var detailViewModel = BindingContext as ServiceDetailViewModel;

                    // Deletion goes ahead only for a saved record (non-empty Oid) when
                    // AuthenticationService.Delete returns true for the Service entity; otherwise
                    // the page navigates back without any message.
                    if (detailViewModel.Service.Oid != Guid.Empty && AuthenticationService.Delete(EntityEnum.Service))
                    {
                        // DisplayAlert returns true for Yes; choosing No clears the busy state and
                        // stays on the page.
                        if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                        {
                            BusyIndicator1.IsRunning = true;

                            await ServiceDetailViewModel.Delete(detailViewModel.Service);
                            // The audit entry is written only after Delete completes; if Delete
                            // throws, the catch block shows the error and no audit call is made.
                            await AuthenticationService.Audit(AppResources.Service, 3, detailViewModel.Service.Oid, "");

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
            // Both flags are cleared before the awaited alert, so the page responds again once the
            // error is dismissed.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;

            string errorMessage = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
        }
    }

    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                // Validation runs before the internet check, so field errors appear even when
                // offline.
                string result = IsValid();
                if (string.IsNullOrEmpty(result))
                {
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;

                        var viewModel = BindingContext as ServiceDetailViewModel;

                        viewModel.Service.CompanyNavigation = null;
                        // SellPrice is read directly from the numeric entry control; IsValid has
                        // already ensured it is non-null and above zero.
                        viewModel.Service.SellPrice = NumericEntryPrice.Value;

                        // Null text fields are replaced with empty strings, so Name, Description
                        // and Note are never sent as null.
                        if (string.IsNullOrEmpty(viewModel.Service.Name))
                        {
                            viewModel.Service.Name = string.Empty;
                        }

                        if (string.IsNullOrEmpty(viewModel.Service.Description))
                        {
                            viewModel.Service.Description = string.Empty;
                        }

                        if (string.IsNullOrEmpty(viewModel.Service.Note))
                        {
                            viewModel.Service.Note = string.Empty;
                        }

                        // An empty Oid marks a new service: defaults are filled in (no product, no
                        // resource, per-item price type, active online setting, active, the
                        // signed-in user's company) and a fresh Guid is assigned before New is
                        // called; any other Oid goes to Update.
                        if (viewModel.Service.Oid == Guid.Empty)
                        {
                            viewModel.Service.HasProduct = false;
                            viewModel.Service.HasResource = (int)ServiceTypeResourceEnum.None;
                            viewModel.Service.PriceType = JsonFileService.GetPriceTypeByCode((int)PriceTypeEnum.PerItem).Oid;
                            viewModel.Service.OnlineItemSetting = JsonFileService.GetOnlineItemSetting((int)OnlineItemSettingEnum.Active).Oid;
                            viewModel.Service.IsActive = true;
                            viewModel.Service.Company = AuthenticationService.AuthenticatedUser.Company;
                            viewModel.Service.Oid = Guid.NewGuid();

                            await viewModel.New(viewModel.Service);
                        }
                        else
                        {
                            await ServiceDetailViewModel.Update(viewModel.Service);
                        }

                        // Clearing the cached list after either kind of save keeps it from holding
                        // the services as they were before the save.
                        InMemoryDataService.Services = null;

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
                    await DisplayAlert(AppResources.AppName, result, AppResources.OK);
                }

                // Resets the flag on the success, offline and invalid paths; an exception skips
                // this line and the catch block resets it instead.
                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;

            string errorMessage = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
        }
    }
}
