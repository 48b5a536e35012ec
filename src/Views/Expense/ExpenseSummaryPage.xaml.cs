/*
 * Shows a column chart of expense totals per description for a date range picked with two date
 * pickers. On first appearance the range is set to the current month up to today, and data is
 * loaded only if the device is online. After that, changing either date or tapping refresh reloads
 * the chart. GetData checks the range, gets rows from the view model's static GetData and binds
 * them to the series.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.Maui.Charts;

namespace Dorrimex.Maui.Views.Expense;

public partial class ExpenseSummaryPage : ContentPage
{
    /// <summary>
    /// Becomes true only after the first load finishes. Until then the date handlers ignore
    /// changes, so setting the pickers on first appearance does not start extra loads.
    /// </summary>
    bool isLoaded = false;
    /// <summary>
    /// Blocks a second first-load from starting while one is still awaiting. Both flags are reset
    /// on an exception, so the next appearance tries again.
    /// </summary>
    bool isLoading = false;

    public ExpenseSummaryPage()
    {
        InitializeComponent();
        BindingContext = new ExpenseSummaryViewModel();
    }

    protected override async void OnAppearing()
    {
        try
        {
            if (!isLoading && ! isLoaded)
            {
                isLoading = true;

                base.OnAppearing();

                if(AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;
                    // The range starts on the first day of the current month and ends today at
                    // 23:59:59.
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

    void ToolbarItemFilter_Clicked(System.Object sender, System.EventArgs e)
    {
        FrameFilter.IsVisible = !FrameFilter.IsVisible;
    }

    async void ToolbarItemRefresh_Clicked(System.Object sender, System.EventArgs e)
    {
        await GetData();
    }

    async Task<bool> GetData()
    {
        try
        {
            // Times are reset so the range covers whole days, from midnight on the start date to
            // the last second of the end date.
            DateTime start = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0); 
            DateTime end= new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);

            // A same-day range passes, because 23:59:59 is later than 00:00:00. Only an end date
            // before the start date is rejected.
            if (end.CompareTo(start) == 1)
            {
                // Days counts whole days only. From 1 Jan to 15 Feb the gap is 45 days 23:59:59,
                // so Days is 45 and the range passes; 16 Feb gives 46 and is rejected.
                if (end.Subtract(start).Days <= 45)
                {
                    ColumnSeries1.ItemsSource = await ExpenseSummaryViewModel.GetData(start, end);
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

            // True is returned even when a range alert was shown; false comes only from the
            // exception path.
            return true;
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
            return false;
        }
    }

    async void DatePickerStart_DateSelected(System.Object sender, Microsoft.Maui.Controls.DateChangedEventArgs e)
    {
        if (isLoaded && e.NewDate != e.OldDate)
        {
            BusyIndicator1.IsRunning = true;
            await GetData();
            BusyIndicator1.IsRunning = false;
        }
    }

    async void DatePickerEnd_DateSelected(System.Object sender, Microsoft.Maui.Controls.DateChangedEventArgs e)
    {
        if (isLoaded && e.NewDate != e.OldDate)
        {
            BusyIndicator1.IsRunning = true;
            await GetData();
            BusyIndicator1.IsRunning = false;
        }
    }
}
