/*
 * Shows customer sales as a column chart for a date range the user picks, set to the current month
 * when the page first appears. OnAppearing runs the first load once, guarded by two flags. After
 * that, the date pickers and the refresh button call GetData. GetData checks the range, gets the
 * points from CustomerSaleViewModel.GetData and binds them to ColumnSeries1. Bad ranges and errors
 * are shown as alerts, and the busy indicator is stopped first.
 */
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui;
using Syncfusion.Maui.Charts;

namespace Dorrimex.Maui.Views.Customer;

public partial class CustomerSalePage : ContentPage
{
    #region Fields
    /// <summary>
    /// Set once the first load attempt finishes, with or without internet. The date picker handlers
    /// ignore changes until then.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// Keeps OnAppearing from starting a second load while the first is still awaiting.
    /// </summary>
    private bool isLoading;
    #endregion

    #region Constructors
    public CustomerSalePage()
    {
        InitializeComponent();
        BindingContext = new CustomerSaleViewModel();
    }
    #endregion

    #region Events
    /// <summary>
    /// Loads the data of the current month the first time the page is displayed.
    /// </summary>
    protected override async void OnAppearing()
    {
        try
        {
            // Once loaded, coming back to the page does not reload. If an exception escapes, the
            // catch resets both flags so the next appearance tries again.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                base.OnAppearing();
                if (AppHelper.IsInternetAvalaible())
                {
                    this.BusyIndicator1.IsRunning = true;

                    // Start is the first day of the month and end is today at 23:59:59. On the
                    // 10th, the range covers the 1st to the 10th.
                    DatePickerStart.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
                    DatePickerEnd.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);
                    // isLoaded is still false here, so setting the pickers above does not make the
                    // DateSelected handlers fetch a second time.
                    await GetData();

                    this.BusyIndicator1.IsRunning = false;
                }
                else
                {
                    this.BusyIndicator1.IsRunning = false;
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

    /// <summary>
    /// Handles the ToolbarItemFilter's Clicked event.
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">Event args that contains the event data.</param>
    private void ToolbarItemFilter_Clicked(object sender, EventArgs e)
    {
        FrameFilter.IsVisible = !FrameFilter.IsVisible;
    }

    /// <summary>
    /// Handles the ToolbarItemRefresh's Clicked event.
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">Event args that contains the event data.</param>
    private async void ToolbarItemRefresh_Clicked(object sender, EventArgs e)
    {
        await GetData();
    }
    #endregion

    #region Metodos

    private async Task<bool> GetData()
    {
        try
        {
            // Drops the pickers' time parts so the range always runs from midnight on the start
            // day to 23:59:59 on the end day.
            DateTime start = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
            DateTime end = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);

            // CompareTo returns 1 only when end is later. Because end is 23:59:59, picking the
            // same day for both passes.
            if (end.CompareTo(start) == 1)
            {
                // Days counts whole days and drops the rest. Jan 1 to Feb 15 gives 45 days plus
                // 23:59:59, so Days is 45 and it passes. Feb 16 gives 46 and is rejected.
                if (end.Subtract(start).Days <= 45)
                {
                    this.ColumnSeries1.ItemsSource = await CustomerSaleViewModel.GetData(start, end);
                    this.ColumnSeries1.Label = AppResources.Total;
                    this.ColumnSeries1.XBindingPath = "Description";
                    this.ColumnSeries1.YBindingPath = "Sum";
                    this.ColumnSeries1.EnableTooltip = true;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    // Puts the 45-day limit into the "@d" placeholder of the resource text.
                    await DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);
                }
            }
            else
            {
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
            }

            // Returns true even when the range was rejected. Only an exception returns false.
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
        // Skips changes made before the first load and events where the date did not change.
        if (isLoaded && e.NewDate != e.OldDate)
        {
            this.BusyIndicator1.IsRunning = true;
            await GetData();
            this.BusyIndicator1.IsRunning = false;
        }
    }
    private async void DatePickerEnd_DateSelected(object sender, DateChangedEventArgs e)
    {
        if (isLoaded && e.NewDate != e.OldDate)
        {
            this.BusyIndicator1.IsRunning = true;
            await GetData();
            this.BusyIndicator1.IsRunning = false;
        }
    }


    #endregion
}
