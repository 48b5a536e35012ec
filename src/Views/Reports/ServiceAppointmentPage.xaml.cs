/*
 * Shows a column chart of service appointment totals for a chosen date range, with data fetched
 * through ServiceAppointmentViewModel.GetData. On first appearance it checks for internet, sets
 * the range from the first of the current month to the end of today, and loads once. Later reloads
 * come from the refresh toolbar item or a changed date picker, all through GetData, which checks
 * the range before querying.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

using System;
using System.Threading.Tasks;

namespace Dorrimex.Maui.Views.Reports;

public partial class ServiceAppointmentPage : ContentPage
{
    /// <summary>
    /// isLoading stops a second OnAppearing from starting a load while one is awaiting; isLoaded
    /// stays false after a failed load so the next appearance retries, and it keeps the date-picker
    /// handlers idle until then.
    /// </summary>
    bool isLoaded = false, isLoading = false;

    public ServiceAppointmentPage()
    {
        InitializeComponent();
        this.BindingContext = new ServiceAppointmentViewModel();
    }

    protected override async void OnAppearing()
    {
        try
        {
            if (isLoading == false && isLoaded == false)
            {
                isLoading = true;
                base.OnAppearing();
                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;
                    // Any DateSelected events raised by these assignments do nothing, because
                    // isLoaded is still false here.
                    DatePickerStart.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
                    DatePickerEnd.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);
                    bool result = await GetData();
                    BusyIndicator1.IsRunning = false;
                    // Leaving isLoaded false makes the next appearance try the initial load again.
                    if (result == false)
                    {
                        isLoading = false;
                        return;
                    }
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
            // The exception is swallowed; clearing both flags allows a retry on the next
            // appearance.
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
            // gives a later end and passes the check below.
            DateTime StartDate = new(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
            DateTime EndDate = new(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);
            if (EndDate.CompareTo(StartDate) == 1)
            {
                // Days counts whole days: 1 March to 15 April spans 45 days plus 23:59:59 and is
                // accepted, while 16 April gives 46 and is rejected.
                if (EndDate.Subtract(StartDate).Days <= 45)
                {
                    ColumnSeries1.ItemsSource = await ServiceAppointmentViewModel.GetData(StartDate, EndDate);
                    ColumnSeries1.Label = AppResources.Total;
                    ColumnSeries1.XBindingPath = nameof(Models.ReportData.Description);
                    ColumnSeries1.YBindingPath = nameof(Models.ReportData.Quantity);
                    ColumnSeries1.EnableTooltip = true;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    // The "@d" placeholder in the resource text is replaced with the 45-day limit.
                    await DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);
                }
            }
            else
            {
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
            }
            // A rejected range also returns true; only an exception returns false.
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
        // Date changes before the first load completes, or ones that keep the same date, do not
        // trigger a query.
        if (isLoaded == true && e.NewDate != e.OldDate)
        {
            BusyIndicator1.IsRunning = true;
            await GetData();
            BusyIndicator1.IsRunning = false;
        }
    }

    private async void DatePickerEnd_DateSelected(object sender, DateChangedEventArgs e)
    {
        if (isLoaded == true && e.NewDate != e.OldDate)
        {
            BusyIndicator1.IsRunning = true;
            await GetData();
            BusyIndicator1.IsRunning = false;
        }
    }
}
