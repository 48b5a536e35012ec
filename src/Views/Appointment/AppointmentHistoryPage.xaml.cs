/*
 * Lists appointments for a date range, lets the user filter them by status and exports them to an
 * Excel file. On the first appearance it sets the date pickers to the current month so far, picks
 * a status and loads data through the view model. The isLoaded and isLoading flags are shared by
 * every handler. Date changes reload through LoadData. A status change only filters what is
 * already loaded. Export turns the view model's Appointments into worksheet rows.
 */
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models.Report;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.XlsIO;

namespace Dorrimex.Maui.Views.Appointment;

public partial class AppointmentHistoryPage : ContentPage
{
	/// <summary>
	/// Keeps the picker handlers idle until the first load ends, so setting the pickers in
	/// OnAppearing does not start extra loads or filters.
	/// </summary>
	bool isLoaded = false;
    /// <summary>
    /// Blocks re-entry while the first load is still being awaited.
    /// </summary>
    bool isLoading = false;

    public AppointmentHistoryPage()
    {
		InitializeComponent();
	}

    protected override async void OnAppearing()
    {
        try
        {
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                // base.OnAppearing runs only inside this guarded branch, so later appearances skip
                // it as well.
                base.OnAppearing();

                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;

                    // Starts at midnight on the first of the current month and ends at 23:59:59
                    // today, so on the 17th the range covers the 1st through the 17th.
                    DatePickerStart.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
                    DatePickerEnd.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);
                    var viewModel = (BindingContext as AppointmentHistoryViewModel);

                    viewModel.GetAppointmentStatus();
                    // isLoaded is still false here, so PickerStatus_SelectedIndexChanged does not
                    // run Filter for this assignment.
                    PickerStatus.SelectedItem = viewModel.GetAppointmentStatu();

                    await LoadData();
                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }

                // These lines run after either branch, so a page opened without internet is marked
                // loaded and is not retried on a later appearance.
                isLoading = false;
                isLoaded = true;
            }
        }
        catch
        {
            // Clearing both flags lets the next appearance start over; no message is shown.
            isLoaded = false;
            isLoading = false;
        }
    }

    private void ToolbarItemFilter_Clicked(object sender, EventArgs e)
    {
        FrameFilter.IsVisible = !FrameFilter.IsVisible;
    }

    private async void ToolbarItemExport_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Exporting is allowed per entity, so this checks the appointment entity specifically.
            if (AuthenticationService.Export(EntityEnum.Appointment))
            {
                var data = ReportService.ConvertAppointmentData((BindingContext as AppointmentHistoryViewModel).Appointments);

                if (data != null && data.Count > 0)
                {
                    // The using declaration disposes the engine when the enclosing if block ends,
                    // after SaveAndView has been called.
                    using var excelEngine = new ExcelEngine();

                    BusyIndicator1.IsRunning = true;

                    excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2016;

                    var _workbook = excelEngine.Excel.Workbooks.Create(1);
                    // Writes the rows from the first cell; the true argument asks for field names
                    // as a header row.
                    _workbook.Worksheets[0].ImportData(data, 1, 1, true);
                    var stream = new MemoryStream();

                    _workbook.SaveAs(stream);
                    _workbook.Close();

                    BusyIndicator1.IsRunning = false;

                    // The file name is the formatted page title followed by a timestamp to the
                    // minute.
                    SaveService.SaveAndView($"{AppHelper.FormatName(Title)}{DateTime.Now.ToString("yyyyMMddHHmm")}.xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", stream);
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoDataExport, AppResources.OK);
                }
            }
            else
            {
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.AppName, AppResources.ExportNotAuthorized, AppResources.OK);
            }
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;

            var errorMessage = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
        }
    }

    private async Task<bool> LoadData()
    {
        try
        {
            // Drops any time of day from the pickers so that the check below compares whole days.
            DateTime start = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
            DateTime end = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);

            // CompareTo returns 1 only when end is strictly later; choosing the same day for both
            // still passes, because end is 23:59:59 on that day.
            if (end.CompareTo(start) == 1)
            {
                // Days counts whole days only: from the 1st 00:00 to the 46th 23:59:59 gives 45
                // and loads, while ending on the 47th gives 46 and is refused.
                if (end.Subtract(start).Days <= 45)
                {
                    await (BindingContext as AppointmentHistoryViewModel).GetData(start, end);
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    // The message's @d placeholder is filled with the 45-day limit.
                    await DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);
                }
            }
            else
            {
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
            }

            // Returns true even when a range message was shown instead of loading; false means
            // only that an exception was caught and reported.
            return true;
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;

            var errorMessage = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
            return false;
        }
    }

    /// <summary>
    /// Filters the data already held by the view model without fetching again; a selected item of
    /// another type is passed as null.
    /// </summary>
    private void Filter()
    {
        (BindingContext as AppointmentHistoryViewModel).DoQuery(PickerStatus.SelectedItem as NorroLor.AppointmentStatus);
    }

    private async void DatePickerStart_DateSelected(object sender, DateChangedEventArgs e)
    {
        // Skips reselecting the same date and any change made before the first load finished.
        if (isLoaded && e.NewDate != e.OldDate)
        {
            BusyIndicator1.IsRunning = true;
            await LoadData();
            BusyIndicator1.IsRunning = false;
        }
    }

    private async void DatePickerEnd_DateSelected(object sender, DateChangedEventArgs e)
    {
        if (isLoaded && e.NewDate != e.OldDate)
        {
            BusyIndicator1.IsRunning = true;
            await LoadData();
            BusyIndicator1.IsRunning = false;
        }
    }

    /// <summary>
    /// A status change only filters locally, unlike the date pickers, which reload.
    /// </summary>
    private void PickerStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (isLoaded)
        {
            BusyIndicator1.IsRunning = true;
            Filter();
            BusyIndicator1.IsRunning = false;
        }
    }
}
