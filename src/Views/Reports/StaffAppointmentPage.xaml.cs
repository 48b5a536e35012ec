/*
 * Shows a column chart of staff appointment totals for a date range chosen with two date pickers.
 * On first appearance, and only if the internet is reachable, the range is set to the current
 * month so far and loaded through GetData. Later changes to either picker, or the refresh toolbar
 * item, call GetData again. GetData checks the range before it asks the static view model for data
 * and binds the result to the chart series.
 */
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.ViewModels;
using Syncfusion.Maui.Charts;

namespace Dorrimex.Maui.Views.Reports;

public partial class StaffAppointmentPage : ContentPage
{
    /// <summary>
    /// Set after the first load finishes, so later appearances do not reload and the pickers' date
    /// events stay ignored until then.
    /// </summary>
    bool isLoaded = false;
    /// <summary>
    /// Blocks a second OnAppearing from starting while the first load is still awaiting.
    /// </summary>
    bool isLoading = false;

    public StaffAppointmentPage()
    {
        InitializeComponent();
        BindingContext = new StaffAppointmentViewModel();
    }

    protected override async void OnAppearing()
    {
        try
        {
            if (!isLoading && !isLoaded)
            {
                isLoading = true;

                base.OnAppearing();

                if (Helpers.AppHelper.IsInternetAvalaible())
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
            // Clearing both flags lets the next appearance try the first load again.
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
            // Start is set to midnight and end to 23:59:59, so a range that starts and ends on the
            // same day still has end after start.
            DateTime start = new(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
            DateTime end = new(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);

            if (end.CompareTo(start) == 1)
            {
                // Days counts whole days only: 1 Jan 00:00 to 15 Feb 23:59:59 is 45 days plus
                // 23:59:59, so 46 calendar days inclusive pass.
                if (end.Subtract(start).Days <= 45)
                {
                    ColumnSeries1.ItemsSource = await StaffAppointmentViewModel.GetData(start, end);
                    ColumnSeries1.Label = AppResources.Total;
                    ColumnSeries1.XBindingPath = "Description";
                    ColumnSeries1.YBindingPath = "Quantity";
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

            // Returns true after a validation alert as well; false comes only from an exception.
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
        // Assigning the picker dates in OnAppearing raises this event, and the isLoaded check
        // keeps that from loading the data a second time.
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
