/*
 * Shows a column chart of point-of-sale totals, one column per description, for a date range
 * picked with two date pickers. On first appearance it checks for internet, sets the range from
 * the first of the current month to the end of today, and loads the chart. Later reloads come from
 * the refresh toolbar item or a changed picker date. GetData checks the range before asking the
 * view model for data.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.PointOfSale;

public partial class PointOfSaleDayPage : ContentPage
{
    /// <summary>
    /// Set after the first load finishes; the date handlers do nothing until then, so setting the
    /// pickers in OnAppearing does not start a second fetch.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// Set while the first load runs, so a repeated OnAppearing during it does not start another
    /// load.
    /// </summary>
    private bool isLoading;

    public PointOfSaleDayPage()
    {
        InitializeComponent();

        BindingContext = new PointOfSaleDayViewModel();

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

                    // For example, on 17 March the range becomes 1 March to 17 March 23:59:59.
                    this.DatePickerStart.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
                    this.DatePickerEnd.Date = new DateTime(
                        DateTimeOffset.Now.Year,
                        DateTimeOffset.Now.Month,
                        DateTimeOffset.Now.Day, 23, 59, 59);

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
            // Clearing both flags lets the next appearance try the whole load again.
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
            // Start is moved to midnight and end to 23:59:59, so both chosen days are counted in
            // full.
            DateTime start = new DateTime(this.DatePickerStart.Date.Value.Year, this.DatePickerStart.Date.Value.Month, this.DatePickerStart.Date.Value.Day, 0, 0, 0);

            DateTime end = new DateTime(
                this.DatePickerEnd.Date.Value.Year,
                this.DatePickerEnd.Date.Value.Month,
                this.DatePickerEnd.Date.Value.Day, 23, 59, 59);

            // Because end is at 23:59:59, picking the same day for both still passes this check.
            if (end.CompareTo(start) == 1)
            {
                // Days counts whole days only: 1 January to 15 February gives 45 and is allowed,
                // while 16 February gives 46 and is rejected.
                if (end.Subtract(start).Days <= 45)
                {
                    this.ColumnSeries1.ItemsSource = await PointOfSaleDayViewModel.GetData(start, end);

                    this.ColumnSeries1.Label = AppResources.Total;
                    this.ColumnSeries1.XBindingPath = "Description";
                    this.ColumnSeries1.YBindingPath = "Sum";
                    this.ColumnSeries1.EnableTooltip = true;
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

            // True is returned even when the range is rejected; only an exception gives false.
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
        // Only a real change of date after the first load reloads the chart.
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
