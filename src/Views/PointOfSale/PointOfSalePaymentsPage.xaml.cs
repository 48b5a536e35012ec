/*
 * Shows the payments recorded for the sale held by the bound PointOfSalePaymentsViewModel and lets
 * the user delete one of them. On the first appearance with an internet connection, the page loads
 * the payments through LoadData, and the isLoaded and isLoading flags stop it from loading again
 * or twice at once. Deleting a payment removes it, lowers the sale's Paid amount by its value,
 * saves the sale, writes an audit entry and then reloads the list through the same LoadData. The
 * busy indicator and IsBusy are reset on every path out of the delete handler.
 */
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.Maui.Core;

namespace Dorrimex.Maui.Views.PointOfSale;

public partial class PointOfSalePaymentsPage : ContentPage
{
    #region variables
    /// <summary>
    /// isLoaded stays false after a failed or skipped load, so the next appearance tries again;
    /// isLoading blocks a second load while one is awaiting.
    /// </summary>
    bool isLoaded, isLoading;
    #endregion

    #region constructors
    public PointOfSalePaymentsPage()
	{
		InitializeComponent();
	}
    #endregion

    #region events
    protected override async void OnAppearing()
    {
        try
        {
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                base.OnAppearing();
                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;
                    // LoadData returns false when it fails, which leaves the page eligible to
                    // reload on its next appearance.
                    isLoaded = await LoadData();
                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
                isLoading = false;
            }
        }
        catch
        {
            // Resetting both flags lets a later appearance retry instead of staying locked.
            isLoaded = false;
            isLoading = false;
        }
    }
    #endregion

    #region methods
    async Task<bool> LoadData()
    {
        try
        {
            // If BindingContext is not this view model, the cast gives null, the next line throws,
            // and the catch shows the error and returns false.
            PointOfSalePaymentsViewModel viewModel = BindingContext as PointOfSalePaymentsViewModel;
            // A sale that is missing or has an empty Oid has nothing to fetch, and it still counts
            // as a successful load.
            if (viewModel.Sale != null && viewModel.Sale?.Oid != Guid.Empty)
                await viewModel.GetSalePayments();
            return true;
        }
        catch (Exception er)
        {
            string error = await AppHelper.CheckError(er);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
            return false;
        }
    }
    #endregion

    async void OnDelete(object sender, EventArgs e)
    {
        try
        {
            // IsBusy guards against a second tap starting another delete while one is still
            // running.
            if (!IsBusy)
            {
                IsBusy = true;
                if (AppHelper.IsInternetAvalaible())
                {
                    // When this returns false, the user gets the not-authorized alert and nothing
                    // is deleted.
                    bool HasDelete = AuthenticationService.Delete(EntityEnum.Sales);
                    if (HasDelete)
                    {
                        MenuItem menuItem = (MenuItem)sender;
                        bool isConfirmed = await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No);
                        if (isConfirmed)
                        {
                            NorroLor.SalePayment item = menuItem.CommandParameter as NorroLor.SalePayment;
                            BusyIndicator1.IsRunning = true;
                            // The payment's value is read first so it can be taken off the sale's
                            // Paid total after the delete.
                            double? total = item.Value;
                            await PointOfSalePaymentsViewModel.Delete(item);

                            PointOfSalePaymentsViewModel viewModel = BindingContext as PointOfSalePaymentsViewModel;
                            // This uses nullable arithmetic: Paid 100 and Value 30 give 70, while
                            // a null Value makes Paid null.
                            if (viewModel.Sale.Paid != null)
                                viewModel.Sale.Paid = viewModel.Sale.Paid - total;

                            await PointOfSalePaymentsViewModel.Update(viewModel.Sale);
                            await AuthenticationService.Audit(AppResources.Service, 3, item.Oid);
                            // Reloading refreshes the list. On failure, LoadData has already shown
                            // its error, so the success alert is skipped.
                            bool reloaded = await LoadData();
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                            if (reloaded)
                                await DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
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
                        await DisplayAlert(AppResources.AppName, AppResources.DeleteNotAuthorized, AppResources.OK);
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
        catch (Exception er)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string error = await AppHelper.CheckError(er);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }
}
