/*
 * Shows appointment totals as a column chart for a date range picked with two date pickers. The
 * first appearance sets the range from the first of the current month to the end of today and
 * loads it. After that, changing either date or tapping refresh reloads through GetData, which
 * checks the range before filling the chart series from the view model. The isLoaded and isLoading
 * flags let that first load run once and keep the date handlers idle until it finishes.
 */
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.Helpers;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Charts;

namespace Dorrimex.Maui.Views.Appointment;

public partial class AppointmentStatusPage : ContentPage
{
    /// <summary>
    /// Set only after a first load completes, and cleared again if it throws, so a later appearance
    /// retries.
    /// </summary>
    bool isLoaded = false;
    bool isLoading = false;
    public AppointmentStatusPage()
    {
        InitializeComponent();
        BindingContext = new ViewModels.AppointmentStatusViewModel();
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

                    // Setting the pickers here raises their DateSelected events, but isLoaded is
                    // still false, so those handlers do not start a second load.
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
        catch (Exception ex)
        {
            // Resetting both flags lets the next OnAppearing try the whole first load again.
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
            // Start is moved to midnight and end to 23:59:59, so the range covers whole days and a
            // single day still counts as end after start.
            DateTime start = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
            DateTime end = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);

            if (end.CompareTo(start) == 1)
            {
                // Example: start Jan 1 and end Feb 15 gives a span of 45 days and loads, while Feb
                // 16 gives 46 and is rejected.
                if (end.Subtract(start).Days <= 45)
                {
                    ColumnSeries1.ItemsSource = await ViewModels.AppointmentStatusViewModel.GetData(start, end);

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

            // Also returns true when the range was rejected; only an exception gives false.
            return true;
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;
            // Clears the chart so stale data is not left showing after a failed load.
            ColumnSeries1.ItemsSource = null;
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
            return false;
        }
    }

    private async void DatePickerStart_DateSelected(object sender, DateChangedEventArgs e)
    {
        // Ignores changes made before the first load finishes, including those from OnAppearing.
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

    private async void DatePickerEnd_DateSelected(object sender, DateChangedEventArgs e)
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
