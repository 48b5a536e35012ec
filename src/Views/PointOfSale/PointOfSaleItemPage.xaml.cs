/*
 * A MAUI page that lists a sale's items, keeps the sale's subtotal and total in step with them,
 * and lets the user delete items. OnAppearing loads the data once per page instance through
 * LoadData. LoadData asks the view model for the items, sums and rounds the totals, stores them
 * when told to, and fills the item-count and total labels. OnDelete checks connectivity,
 * permission and confirmation. It then removes the item, calls ProductStockCancel for it, audits
 * the deletion, and calls LoadData(true) so the new totals are saved.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.PointOfSale;

public partial class PointOfSaleItemPage : ContentPage
{
	/// <summary>
	/// Together with isLoading, this makes the page load at most once per instance; the catch in
	/// OnAppearing clears both so a later appearance retries.
	/// </summary>
	private bool isLoaded;
	private bool isLoading;

	public PointOfSaleItemPage()
	{
		InitializeComponent();
	}

    protected override async void OnAppearing()
    {
		try
		{
            // isLoading blocks a second entry while the first load is still awaiting; isLoaded
            // stops a reload when the user comes back to the page.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;

                base.OnAppearing();

                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;
                    await LoadData(false);
                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName,
                        AppResources.NoInternet, AppResources.OK);
                }

                isLoading = false;
                isLoaded = true;
            }
        }
		catch (Exception ex)
		{
            // Leaving isLoaded false lets the next OnAppearing try the load again.
            isLoaded = false;
			isLoading = false;
            BusyIndicator1.IsRunning = false;

            var error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }

	/// <summary>
	/// The save flag controls whether the recomputed totals are written back through
	/// PointOfSaleItemViewModel.Update.
	/// </summary>
	async Task<bool> LoadData(bool save)
	{
		try
		{
			var viewModel = BindingContext as PointOfSaleItemViewModel;

            // With no sale or an empty Oid, nothing is computed, the labels keep their text, and
            // the method still returns true.
            if (viewModel.Sale != null && viewModel.Sale?.Oid != Guid.Empty)
			{
                await viewModel.GetSaleItems();

				if (viewModel.SaleItems.Count > 0)
				{
					// A null Total means the sale's totals were never stored, so they are saved
					// even when the caller passed false.
					if (viewModel.Sale.Total == null)
					{
						save = true;
					}

                    viewModel.Sale.Subtotal = viewModel.SaleItems.Sum(ct => ct.Subtotal);
                    viewModel.Sale.Total = viewModel.SaleItems.Sum(ct => ct.Total);
                }
				else
				{
                    viewModel.Sale.Subtotal = 0;
                    viewModel.Sale.Total = 0;
                }

				// Only the sums are rounded, not each item. For example, two items of 3.333 sum to
				// 6.666, which is stored as 6.67.
				viewModel.Sale.Subtotal = Math.Round(viewModel.Sale.Subtotal.Value, 2);
                viewModel.Sale.Total = Math.Round(viewModel.Sale.Total.Value, 2);

                if (save)
				{
					await PointOfSaleItemViewModel.Update(viewModel.Sale);
                }

                if (viewModel.SaleItems.Count == 1)
				{
                    LabelItems.Text = $"{viewModel.SaleItems.Count} {AppResources.Item}";
                }
				else
				{
                    LabelItems.Text = $"{viewModel.SaleItems.Count} {AppResources.Items}";
                }

                // The C format specifier renders the total in the current culture's currency
                // format.
                LabelTotal.Text = $"{viewModel.Sale.Total:C} {AppResources.Total}";
            }

			return true;
        }
        catch
		{
            // Errors are passed on to the caller, which resets its state and shows an alert.
            throw;
        }
    }

	async void OnDelete(object sender, EventArgs e)
	{
		try
		{
            // IsBusy drops repeated taps while a delete is running; each branch below clears it
            // again.
            if (!IsBusy)
            {
                IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    // The permission is checked before the confirmation dialog, so unauthorized
                    // users are never asked to confirm.
                    if (AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.SaleItem))
                    {
                        var menu = (MenuItem)sender;

                        if (await DisplayAlert(AppResources.AppName,
                            AppResources.DeleteText, AppResources.Yes, AppResources.No))
                        {
                            // The context-menu item carries the SaleItem to delete in its
                            // CommandParameter.
                            var item = menu.CommandParameter as NorroLor.SaleItem;

                            BusyIndicator1.IsRunning = true;
                            await PointOfSaleItemViewModel.Delete(item);
                            await (BindingContext as PointOfSaleItemViewModel).ProductStockCancel(item);
                            await AuthenticationService.Audit(AppResources.Service, 3, item.Oid, "");
                            // The item is already gone at this point, so reloading with save true
                            // writes the reduced totals back to the sale.
                            await LoadData(true);
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;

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

                        await DisplayAlert(AppResources.AppName,
                            AppResources.DeleteNotAuthorized, AppResources.OK);
                    }
                }
                else
                {
                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;

                    await DisplayAlert(AppResources.AppName,
                        AppResources.NoInternet, AppResources.OK);
                }
            }
        }
		catch (Exception ex)
		{
            IsBusy = false;
            BusyIndicator1.IsRunning = false;

            var error = await AppHelper.CheckError(ex);
			await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
	}

    async private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        try
        {
            // The ".." route pops back to the previous page in the Shell navigation stack.
            await Shell.Current.GoToAsync("..");
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;

            var error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }
}
