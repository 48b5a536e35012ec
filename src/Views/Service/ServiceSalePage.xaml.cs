/*
 * Shows a column chart of service sales for a date range chosen with two pickers. On its first
 * appearance with a connection, the range defaults to the first of the current month through today
 * at 23:59:59, and data loads once. isLoading and isLoaded stop later appearances from loading
 * again. GetData widens the picked dates to whole days, rejects bad ranges, and binds the results
 * to the chart's Description and Sum fields. The refresh toolbar item and, after the first load,
 * date changes reload through GetData.
 */
namespace Dorrimex.Maui.Views.Service;

using System.Threading.Tasks;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

public partial class ServiceSalePage : ContentPage
{
    /// <summary>
    /// Set after the first pass, even when no connection was found, so later appearances skip
    /// loading; only an exception clears it and allows another attempt.
    /// </summary>
    private bool isLoaded;
    private bool isLoading;

    public ServiceSalePage()
    {
        this.InitializeComponent();
        this.BindingContext = new ServiceSaleViewModel();
    }

    protected override async void OnAppearing()
	{
        try
        {
            // isLoading blocks a second entry while the first is still awaiting.
            if (!this.isLoading && !this.isLoaded)
            {
                this.isLoading = true;

                base.OnAppearing();

                if (AppHelper.IsInternetAvalaible())
                {
                    this.BusyIndicator1.IsRunning = true;
                    // The dates are set while isLoaded is still false, so the DateSelected
                    // handlers skip and GetData runs only once here.
                    this.DatePickerStart.Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    this.DatePickerEnd.Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
                    await GetData();
                    this.BusyIndicator1.IsRunning = false;
                }
                else
                {
                    this.BusyIndicator1.IsRunning = false;
                    await this.DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }

                this.isLoading = false;
                this.isLoaded = true;
            }     
        }
        catch 
        {
            this.isLoaded = false;
            this.isLoading = false;
        }
	}

    private void ToolbarItemFilter_Clicked(object sender, EventArgs e)
    {
        this.FrameFilter.IsVisible = !this.FrameFilter.IsVisible;
    }

    private async void ToolbarItemRefresh_Clicked(object sender, EventArgs e)
    {
        await GetData();
    }

    private async Task<bool> GetData() 
    {
        try
        {
            DateTime start = new DateTime(this.DatePickerStart.Date.Value.Year, this.DatePickerStart.Date.Value.Month, this.DatePickerStart.Date.Value.Day, 0, 0, 0);
            DateTime end = new DateTime(this.DatePickerEnd.Date.Value.Year, this.DatePickerEnd.Date.Value.Month, this.DatePickerEnd.Date.Value.Day, 23, 59, 59);
            
            // The end is at 23:59:59 and the start at midnight, so a single-day range passes; an
            // end day before the start day fails.
            if (end.CompareTo(start) == 1)
            {
                // Days counts whole days, so Jan 1 to Feb 15 gives 45 and passes, while Feb 16
                // gives 46 and is rejected.
                if (end.Subtract(start).Days <= 45)
                {
                    this.ColumnSeries1.ItemsSource = await ServiceSaleViewModel.GetData(start, end);
                    this.ColumnSeries1.Label = AppResources.Total;
                    this.ColumnSeries1.XBindingPath = "Description";
                    this.ColumnSeries1.YBindingPath = "Sum";
                    this.ColumnSeries1.EnableTooltip = true;
                }
                else
                {
                    this.BusyIndicator1.IsRunning = false;
                    await this.DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);
                }
            }
            else
            {
                this.BusyIndicator1.IsRunning = false;
                await this.DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
            }

            // True is returned even when the range was rejected; false comes only from an
            // exception.
            return true;
        }
        catch (Exception ex)
        {
            this.BusyIndicator1.IsRunning = false;
            await this.DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
            return false;
        }
    }

    private async void DatePickerStart_DateSelected(object sender, DateChangedEventArgs e)
    {
        // Ignores changes made before the first load finishes.
        if (this.isLoaded && e.NewDate != e.OldDate)
        {
            this.BusyIndicator1.IsRunning = true;
            await GetData();
            this.BusyIndicator1.IsRunning = false;
        }
    }

    private async void DatePickerEnd_DateSelected(object sender, DateChangedEventArgs e)
    {
        if (this.isLoaded && e.NewDate != e.OldDate)
        {
            this.BusyIndicator1.IsRunning = true;
            await GetData();
            this.BusyIndicator1.IsRunning = false;
        }
    }
}
