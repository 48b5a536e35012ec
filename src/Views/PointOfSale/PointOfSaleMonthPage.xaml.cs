/*
 * Shows a column chart of point-of-sale totals for a chosen date range. On the first appearance it
 * sets the range from the first of the current month to today and loads the data. Later, the
 * refresh button and each date-picker change reload it. GetData checks the range before asking
 * PointOfSaleMonthViewModel for data, and binds each bar to a Description label and a Sum value.
 * The isLoaded and isLoading flags make the first load run once and keep the date handlers idle
 * until it is done.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.Maui.Charts;

namespace Dorrimex.Maui.Views.PointOfSale;

public partial class PointOfSaleMonthPage : ContentPage
{

    /// <summary>
    /// Stays false until the first load completes. Because of this, the DateSelected events raised
    /// when OnAppearing sets the pickers do not start extra loads.
    /// </summary>
    private Boolean isLoaded = false;
    private Boolean isLoading = false;

    public PointOfSaleMonthPage()
    {
        InitializeComponent();
        BindingContext = new PointOfSaleMonthViewModel();
    }

    protected override async void OnAppearing()
    {
        try
        {
            if (isLoading == false)
            {
                if (isLoaded == false)
                {
                    // Set before any await, so a second appearance during the load is ignored.
                    isLoading = true;
                    base.OnAppearing();
                    if (AppHelper.IsInternetAvalaible() == true)
                    {
                        BusyIndicator1.IsRunning = true;

                        // GetData rebuilds both times from the picker dates alone, so these time
                        // parts only describe the default range.
                        DatePickerStart.Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                        DatePickerEnd.Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);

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
        }
        catch
        {
            // Clearing both flags lets the next appearance try the whole first load again.
            isLoaded = false;
            isLoading = false;
        }
    }

    private void ToolbarItemFilter_Clicked(System.Object sender, EventArgs e)
    {
        FrameFilter.IsVisible = !FrameFilter.IsVisible;
    }

    private async void ToolbarItemRefresh_Clicked(System.Object sender, EventArgs e)
    {
        await GetData();
    }

    private async Task<bool> GetData()
    {
        try
        {
            // The range covers whole days: midnight on the start date through 23:59:59 on the end
            // date.
            DateTime start = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
            DateTime end = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);
            // A start and end on the same day still pass. An end date one day before the start
            // date falls here, because the 4th at 23:59:59 is earlier than the 5th at 00:00.
            if (end.CompareTo(start) == 1)
            {
                // Days truncates, so Jan 1 through Feb 15 gives 45 days 23:59:59, which counts as
                // 45 and is accepted.
                if (end.Subtract(start).Days <= 45)
                {
                    ColumnSeries1.ItemsSource = await PointOfSaleMonthViewModel.GetData(start, end);
                    ColumnSeries1.Label = AppResources.Total;
                    ColumnSeries1.XBindingPath = nameof(ReportData.Description);
                    ColumnSeries1.YBindingPath = nameof(ReportData.Sum);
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
            // Also returned when the range is rejected. False means only that an exception
            // occurred.
            return true;
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
            return false;
        }
    }

    private async void DatePickerStart_DateSelected(System.Object sender, DateChangedEventArgs e)
    {
        if (isLoaded)
        {
            // Skips reloading when the picker reports the same date.
            if (e.NewDate != e.OldDate)
            {
                BusyIndicator1.IsRunning = true;
                await GetData();
                BusyIndicator1.IsRunning = false;
            }
        }
    }

    private async void DatePickerEnd_DateSelected(System.Object sender, DateChangedEventArgs e)
    {
        if (isLoaded)
        {
            if (e.NewDate != e.OldDate)
            {
                BusyIndicator1.IsRunning = true;
                await GetData();
                BusyIndicator1.IsRunning = false;
            }
        }
    }

}
