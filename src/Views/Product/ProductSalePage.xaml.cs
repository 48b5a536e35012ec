/*
 * Shows a column chart of product sales for a chosen date range, loaded when the page first
 * appears and reloaded from the date pickers or the refresh button. OnAppearing sets the range
 * from the first of this month to the end of today, then calls GetData, which checks the range and
 * binds the view model's results to the chart. The isLoaded and isLoading flags keep that first
 * load from repeating.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.Maui.Core;


namespace Dorrimex.Maui.Views.Product;

public partial class ProductSalePage : ContentPage
{
    private bool isLoaded = false;
    private bool isLoading = false;
    public ProductSalePage()
    {
        InitializeComponent();
        BindingContext = new ProductSaleViewModel();

    }

	protected async override void OnAppearing()
	{
		try
		{
			if (!isLoading && !isLoaded)
			{
				// Set before any await, so an OnAppearing call during the load skips this block.
				isLoading = true;
				base.OnAppearing();

				if (AppHelper.IsInternetAvalaible())
				{
					BusyIndicator1.IsRunning = true;

					DatePickerStart.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
					DatePickerEnd.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);
					await GetData();

					BusyIndicator1.IsRunning = false;

				}
				else
				{
					BusyIndicator1.IsRunning = false;
					await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);

				}

				isLoading = false;
				isLoaded = true;
			}
		}
		catch
		{
			// Clearing both flags lets the next appearance retry the first load.
			isLoaded = false;
			isLoading = false;
		}
	}

	private void ToolbarItemFilter_Clicked(object sender, EventArgs e)
	{
		FrameFilter.IsVisible = !FrameFilter.IsVisible;
	}

	private async void ToolbarItemRefresh_Clicked(object sender, EventArgs e)
	{
		await GetData();
	}

	private async Task<bool> GetData()
	{
		try
		{
			// Times are fixed to 00:00:00 and 23:59:59, so a range within one day still counts as
			// end after start.
			DateTime start = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
            DateTime end = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);
			// Example: 1 March to 15 April spans 45 days 23:59:59, so Days is 45 and it is
			// accepted; ending 16 April gives 46 and is rejected.
			if (end.CompareTo(start) == 1)
			{
				//max 45 gun rapor alabiliyoruz
				if (end.Subtract(start).Days <= 45)
				{
					ColumnSeries1.ItemsSource = await ProductSaleViewModel.GetData(start, end);
					ColumnSeries1.Label = AppResources.Total;
					ColumnSeries1.XBindingPath = "Description";
					ColumnSeries1.YBindingPath = "Sum";
					ColumnSeries1.EnableTooltip = true;
				}
				else
				{
					BusyIndicator1.IsRunning = false;
					await DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);
					
				}
			}
			else
			{
				BusyIndicator1.IsRunning = false;
				await DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
				
			}
			// Also true when the range is rejected; false only after an exception.
			return true;
		}
		catch (Exception ex)
		{
		    BusyIndicator1.IsRunning = false;
		    await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
		    return false;
		}
	}

	private async void DatePickerStart_DateSelected(object sender, DateChangedEventArgs e)
	{
		// Ignored until the first load finishes, so the dates set in OnAppearing trigger no second
		// fetch.
		if (isLoaded && e.NewDate != e.OldDate)
		{
			BusyIndicator1.IsRunning = true;
			await GetData();

			BusyIndicator1.IsRunning = false;
		}
	}

	private async void DatePickerEnd_DateSelected(object sender, DateChangedEventArgs e)
	{
		if (isLoaded && e.NewDate != e.OldDate)
		{
			BusyIndicator1.IsRunning = true;
			await GetData();

			BusyIndicator1.IsRunning = false;
		}
	}
}
