/*
 * Shows a column chart of appointment totals for a date range picked with two date pickers. The
 * default range runs from the first of the current month to the end of today. On first appearance
 * the page checks connectivity, sets that range and loads data. Later loads come from the refresh
 * toolbar item, or from changing either picker once the first load is done. Every load goes
 * through GetData, which checks the range before it fetches from the view model and binds the
 * chart series.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.Appointment;

public partial class AppointmentMonthPage : ContentPage
{
    /// <summary>
    /// Set once the first appearance finishes, including the no-internet path, so later appearances
    /// do not reload. The picker handlers also wait on it, so setting the default dates does not
    /// start extra loads.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// Keeps a second OnAppearing from starting a load while the first one is still awaiting.
    /// </summary>
    private bool isLoading;

    public AppointmentMonthPage()
    {
        InitializeComponent();
        ((Element)this).BindingContext = (object)new AppointmentMonthViewModel();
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
                    DatePickerStart.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
                    DatePickerEnd.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);
                    await GetData();
                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await ((Page)this).DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
                isLoading = false;
                isLoaded = true;
            }
        }
        catch
        {
            // Clearing both flags on failure lets the next appearance try the first load again.
            isLoaded = false;
            isLoading = false;
        }
    }

    private void ToolbarItemFilter_Clicked(object sender, EventArgs e)
    {
        ((VisualElement)FrameFilter).IsVisible = !((VisualElement)FrameFilter).IsVisible;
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
            DateTime start = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
            DateTime end = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);
            if (end.CompareTo(start) == 1)
            {
                // Days counts whole days only. From 1 Jan 00:00 to 15 Feb 23:59:59 is 45 days plus
                // a remainder, so it is accepted; ending on 16 Feb gives 46 and shows the alert.
                if (end.Subtract(start).Days <= 45)
                {
                    ((Syncfusion.Maui.Charts.ChartSeries)ColumnSeries1).ItemsSource = (object)(await AppointmentMonthViewModel.GetData(start, end));
                    ((Syncfusion.Maui.Charts.CartesianSeries)ColumnSeries1).Label = AppResources.Total;
                    ((Syncfusion.Maui.Charts.ChartSeries)ColumnSeries1).XBindingPath = "Description";
                    ((Syncfusion.Maui.Charts.XYDataSeries)ColumnSeries1).YBindingPath = "Quantity";
                    ((Syncfusion.Maui.Charts.ChartSeries)ColumnSeries1).EnableTooltip = true;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await ((Page)this).DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);
                }
            }
            else
            {
                BusyIndicator1.IsRunning = false;
                await ((Page)this).DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
            }
            // True is also returned after a range alert; false comes only from the catch.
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
        // Re-selecting the same date does not reload.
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
