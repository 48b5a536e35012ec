/*
 * Shows a column chart of task totals for a date range picked with two date pickers. On its first
 * appearance, when internet is available, the page sets the range from the first of the current
 * month to today at 23:59:59 and loads once. Two flags stop repeated or overlapping first loads.
 * GetData checks the range before asking TaskSummaryViewModel for items. Those items are bound to
 * the chart by Description and Quantity. Refresh and date changes call GetData again.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.TaskStaff;

public partial class TaskSummaryPage
{
    /// <summary>
    /// Set only after the first load finishes. The date handlers check it, so setting the pickers
    /// in OnAppearing does not start extra fetches.
    /// </summary>
    private bool isLoaded;
    private bool isLoading;

    public TaskSummaryPage()
    {
        InitializeComponent();
        BindingContext = new TaskSummaryViewModel();
    }

    protected override async void OnAppearing()
    {
        try
        {
            // Later appearances skip loading. Appearances while the first load is still awaiting
            // also skip it.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                base.OnAppearing();

                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;

                    DatePickerStart.Date =
                        new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);

                    DatePickerEnd.Date =
                        new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);

                    // On failure isLoaded stays false, so the next appearance tries again.
                    // GetData's catch has already stopped the indicator.
                    if (!await GetData())
                    {
                        isLoading = false;
                        return;
                    }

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
            // Clearing both flags lets the next appearance retry after any exception.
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
            // Start is moved to midnight and end to 23:59:59, so each selected day is covered in
            // full whatever time the picker holds.
            DateTime DateStart = new DateTime(DatePickerStart.Date.Value.Year,
                                              DatePickerStart.Date.Value.Month,
                                              DatePickerStart.Date.Value.Day,
                                              0,
                                              0,
                                              0);

            DateTime DateEnd = new DateTime(DatePickerEnd.Date.Value.Year,
                                            DatePickerEnd.Date.Value.Month,
                                            DatePickerEnd.Date.Value.Day,
                                            23,
                                            59,
                                            59);

            // A single day passes this check: 5 Mar 00:00:00 to 5 Mar 23:59:59 is later than the
            // start.
            if (DateEnd.CompareTo(DateStart) is 1)
            {
                // Days counts whole days only. From 1 Mar to 15 Apr 23:59:59 gives 45 and is
                // accepted, while ending 16 Apr gives 46 and is rejected.
                if (DateEnd.Subtract(DateStart).Days <= 45)
                {
                    ColumnSeries1.ItemsSource = await TaskSummaryViewModel.GetData(DateStart,
                                                                                   DateEnd);
                    ColumnSeries1.Label = AppResources.Total;
                    ColumnSeries1.XBindingPath = "Description";
                    ColumnSeries1.YBindingPath = "Quantity";
                    ColumnSeries1.EnableTooltip = true;

                }
                else
                {
                    BusyIndicator1.IsRunning = false;

                    // The "@d" placeholder in the message is filled with the 45-day limit.
                    await DisplayAlert(AppResources.AppName,
                                       AppResources.PeriodNotGreater.Replace("@d", "45"),
                                       AppResources.OK);
                }
            }
            else
            {
                BusyIndicator1.IsRunning = false;

                await DisplayAlert(AppResources.AppName,
                                   AppResources.PeriodEndLess,
                                   AppResources.OK);
            }

            // A rejected range still returns true. Only an exception returns false.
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
        // Runs only after the first load, and only when the picker reports a different date.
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
