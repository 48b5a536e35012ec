/*
 * Shows a column chart of customer appointment counts for a date range picked with two date
 * pickers. On first appearance, if internet is available, it sets the range from the first of the
 * current month to today at 23:59:59 and loads data. GetData checks the range and binds the view
 * model's results to the chart; date changes and the refresh button reload through it. The
 * isLoaded and isLoading flags keep the first load from repeating and stop date-picker events from
 * reloading before it ends.
 */
using Syncfusion.Maui.Charts;
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System;

namespace Dorrimex.Maui.Views.Reports;

public partial class CustomerAppointmentPage : ContentPage
{
    /// <summary>
    /// Set true after the first attempt even without internet, so that attempt is not repeated;
    /// reset on an exception so the next appearance retries.
    /// </summary>
    bool isLoaded = false;
    bool isLoading = false;

    public CustomerAppointmentPage()
    {
        InitializeComponent();
        BindingContext = new CustomerAppointmentViewModel();
    }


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
                    // Setting the pickers raises DateSelected, but those handlers skip while
                    // isLoaded is false, so data loads once, from the GetData call below.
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
            // Start is set to midnight and end to 23:59:59, so picking the same day for both still
            // passes the end-after-start check.
            var StartDate = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
            var EndDate = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);
            if (EndDate.CompareTo(StartDate) == 1)
            {
                // Days counts whole days: Jan 1 00:00 to Feb 15 23:59:59 gives 45 and loads, while
                // ending Feb 16 gives 46 and is rejected.
                if (EndDate.Subtract(StartDate).Days <= 45)
                {
                    ColumnSeries1.ItemsSource = await CustomerAppointmentViewModel.GetData(StartDate, EndDate);
                    ColumnSeries1.Label = AppResources.Total;
                    ColumnSeries1.XBindingPath = "Description";
                    ColumnSeries1.YBindingPath = "Quantity";
                    ColumnSeries1.EnableTooltip = true;
                }
                else                
                {
                    BusyIndicator1.IsRunning = false;
                    // The "@d" placeholder in the message is replaced with the 45-day limit.
                    await DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);
                }
            }
            else
            {
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
            }
            // Also returns true when the range is rejected; false only after an exception.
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
        // Picking the same date again does not reload.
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
