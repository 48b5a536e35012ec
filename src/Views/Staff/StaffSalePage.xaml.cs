/*
 * Shows a column chart of staff sale totals for a date range picked with two date pickers. On
 * first appearance, with internet available, the range defaults to the first of the current month
 * through today and data is fetched. After that, the refresh toolbar item or a change to either
 * picker fetches again. Every fetch goes through GetData, which checks the range, loads items from
 * StaffSaleViewModel.GetData and binds them to the chart by Description and Sum.
 */
using System.Threading.Tasks;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.Staff
{
    public partial class StaffSalePage : ContentPage
    {
        /// <summary>
        /// Set once the first load ends, with or without internet; until then the date handlers
        /// ignore changes, so setting the pickers in OnAppearing starts no extra fetches.
        /// </summary>
        bool isLoaded = false;
        /// <summary>
        /// Stops a second OnAppearing from starting another load while the first is still awaiting.
        /// </summary>
        bool isLoading = false;
        public StaffSalePage()
        {
            InitializeComponent();
            BindingContext = new StaffSaleViewModel();
        }
        protected override async void OnAppearing()
        {
            try
            {
                // Only the first appearance loads; later appearances keep the current chart.
                if(!isLoading && !isLoaded)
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
                        await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }
                    isLoading = false;
                    isLoaded = true;
                }
            }
            catch
            {
                // Clearing both flags lets the next appearance retry the load.
                isLoaded = false;
                isLoading = false;
            }
        }
        void ToolbarItemFilter_Clicked(object sender, EventArgs e)
        {
            FrameFilter.IsVisible = !FrameFilter.IsVisible;
        }
        async void ToolbarItemRefresh_Clicked(object sender, EventArgs e)
        {
            await GetData();
        }

        /// <summary>
        /// Returns true even when the range is rejected with an alert; returns false only when an
        /// exception is caught and reported.
        /// </summary>
        async Task<bool> GetData()
        {
            try
            {
                DateTime Start = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
                DateTime End = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);
                // A same-day range passes, because the end at 23:59:59 is later than the start at
                // midnight.
                if (End.CompareTo(Start) == 1)
                {
                    // Example: Jan 1 00:00 to Feb 15 23:59:59 is 45 days plus 23:59:59, so Days is
                    // 45 and the range is accepted; ending Feb 16 gives 46 and is rejected.
                    if (End.Subtract(Start).Days <= 45)
                    {
                        ColumnSeries1.ItemsSource = await StaffSaleViewModel.GetData(Start, End);
                        ColumnSeries1.Label = AppResources.Total;
                        ColumnSeries1.XBindingPath = "Description";
                        ColumnSeries1.YBindingPath = "Sum";
                        ColumnSeries1.EnableTooltip = true;
                    }
                    else
                    {
                        BusyIndicator1.IsRunning = false;
                        // The "@d" placeholder in the message is filled with the same 45-day limit
                        // checked above.
                        await DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);
                    }
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
                }
                return true;
            }
            catch (Exception ex)
            {
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
                return false;
            }
        }
        async void DatePickerStart_DateSelected(object sender, DateChangedEventArgs e)
        {
            if(isLoaded)
            {
                // Re-selecting the same date does not trigger a fetch.
                if (e.NewDate != e.OldDate)
                {
                    BusyIndicator1.IsRunning = true;
                    await GetData();
                    BusyIndicator1.IsRunning = false;
                }
            }
        }
        async void DatePickerEnd_DateSelected(object sender, DateChangedEventArgs e)
        {
            if(isLoaded)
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
}
