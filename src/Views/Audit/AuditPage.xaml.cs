/*
 * Shows audit records for a chosen date range, lets the user narrow them by entity, and exports
 * them to an Excel file. On the first appearance with internet available, it sets the pickers to
 * the current month up to today, asks the view model for entities, selects the first one and loads
 * data. The isLoading and isLoaded flags stop later appearances from reloading and keep the picker
 * handlers idle until a first load has finished. Date changes reload through LoadData, entity
 * changes go to the view model's DoQuery, and export turns the view model's Audits into a
 * worksheet.
 */
namespace Dorrimex.Maui.Views.Audit;

using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

using Syncfusion.XlsIO;


public partial class AuditPage : ContentPage
{
    /// <summary>
    /// Set only from LoadData's result, so a failed first load or no connection leaves it false and
    /// the next appearance tries again.
    /// </summary>
    private bool isLoaded = false;
    /// <summary>
    /// Blocks a second start while the first load is still awaiting, for example if the page
    /// appears again before it finishes.
    /// </summary>
    bool isLoading = false;

    public AuditPage()
    {
        InitializeComponent();
    }

    protected override async void OnAppearing()
    {
        try
        {
            if (!isLoading)
                if (!isLoaded)
                    {
                    isLoading = true;
                    bool loaded = false;
                    base.OnAppearing();
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;
                        // The start is the 1st of this month at midnight and the end is today at
                        // 23:59:59; on the 17th that spans 16 days, well inside the 45-day limit.
                        DatePickerStart.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1, 0, 0, 0);
                        DatePickerEnd.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);
                        (this.BindingContext as AuditViewModel).GetEntity();
                        // isLoaded is still false here, so the SelectedIndexChanged this may raise
                        // does not run Filter.
                        PickerEntity.SelectedIndex = 0;
                        loaded = await LoadData();
                        BusyIndicator1.IsRunning = false;
                        // The alert comes after the data has loaded, so the records are shown even
                        // when the user's audit setting is off.
                        if (AuthenticationService.AuthenticatedUser.Settings.Audit == false)
                            await this.DisplayAlert(AppResources.AppName, AppResources.AuditNotActive, AppResources.OK);
                    }
                    else
                    {
                        BusyIndicator1.IsRunning = false;
                        await this.DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }
                    isLoading = false;
                    isLoaded = loaded;
                }
        }
        catch
        {
            // Resetting both flags lets the next appearance retry from scratch.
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
            // Export needs the user's permission for the audit entity; without it only a message
            // is shown.
            if (AuthenticationService.Export(DorleVo.Data.Enums.EntityEnum.Audit))
            {
                var reportData = ReportService.ConvertAuditData((this.BindingContext as AuditViewModel).Audits);
                if (reportData != null && reportData.Count > 0)
                {
                    using (ExcelEngine excelEngine = new ExcelEngine())
                    {
                        BusyIndicator1.IsRunning = true;
                        excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2016;
                        IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);
                        // Writes the rows from the first cell, with a header row.
                        workbook.Worksheets[0].ImportData(reportData, 1, 1, true);
                        // The stream holds the saved workbook and is passed to SaveService once
                        // the workbook is closed.
                        MemoryStream ms = new MemoryStream();
                        workbook.SaveAs(ms);
                        workbook.Close();
                        BusyIndicator1.IsRunning = false;
                        // The minute-resolution timestamp gives exports made in different minutes
                        // different file names.
                        SaveService.SaveAndView(AppHelper.FormatName(Title) + DateTime.Now.ToString("yyyyMMddHHmm") + ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", ms);
                    }
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await this.DisplayAlert(AppResources.AppName, AppResources.NoDataExport, AppResources.OK);
                }
            }
            else
            {
                BusyIndicator1.IsRunning = false;
                await this.DisplayAlert(AppResources.AppName, AppResources.ExportNotAuthorized, AppResources.OK);
            }
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;
            var msg = await AppHelper.CheckError(ex);
            await this.DisplayAlert(AppResources.Error, msg, AppResources.OK);
        }

    }
    /// <summary>
    /// Both picker dates are rebuilt so the range always covers whole days, from 00:00:00 on the
    /// start day to 23:59:59 on the end day. Returns false only when an exception is caught; an
    /// invalid range still returns true.
    /// </summary>
    async Task<bool> LoadData()
    {
        try
        {
            DateTime st = new DateTime(DatePickerStart.Date.Value.Year,
                      DatePickerStart.Date.Value.Month,
                      DatePickerStart.Date.Value.Day,
                      0,
                      0,
                      0);
            DateTime en = new DateTime(DatePickerEnd.Date.Value.Year,
                      DatePickerEnd.Date.Value.Month,
                      DatePickerEnd.Date.Value.Day,
                      23,
                      59,
                      59);
            // CompareTo returns 1 only when the end is later; a single day passes because it runs
            // from 00:00:00 to 23:59:59.
            if (en.CompareTo(st) == 1)
            {
                var diff = en.Subtract(st);
                // Days counts whole days only: start on day 1 and end on day 46 gives 45 days
                // 23:59:59, which is allowed, while ending on day 47 gives 46 and is rejected.
                if (diff.Days <= 45)
                {
                    await (this.BindingContext as AuditViewModel).GetData(st, en);
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await this.DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);
                }
            }
            else
            {
                BusyIndicator1.IsRunning = false;
                await this.DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
            }
            // Returns true even after a range warning, so isLoaded becomes true and the picker
            // handlers are enabled.
            return true;
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;
            var msg = await AppHelper.CheckError(ex);
            await this.DisplayAlert(AppResources.Error, msg, AppResources.OK);
            return false;
        }
    }
    /// <summary>
    /// The cast yields null when the selected item is not that entity type, and the null is passed
    /// on as is.
    /// </summary>
    void Filter()
    {
        (this.BindingContext as AuditViewModel).DoQuery(PickerEntity.SelectedItem as NorroLor.Entity);
    }

    private async void DatePickerStart_DateSelected(object sender, DateChangedEventArgs e)
    {
        // Does nothing before the first load or when the date did not actually change.
        if (isLoaded)
            if(e.NewDate != e.OldDate )
            {
                BusyIndicator1.IsRunning = true;
                await LoadData();
                BusyIndicator1.IsRunning = false;
            }
    }

    private async void DatePickerEnd_DateSelected(object sender, DateChangedEventArgs e)
    {
        if (isLoaded)
            if (e.NewDate != e.OldDate)
            {
                BusyIndicator1.IsRunning = true;
                await LoadData();
                BusyIndicator1.IsRunning = false;
            }
    }
    /// <summary>
    /// Filter runs synchronously, so the busy indicator is switched on and off within the same
    /// call.
    /// </summary>
    private void PickerEntity_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (isLoaded)
        {
            BusyIndicator1.IsRunning = true;
            Filter();
            BusyIndicator1.IsRunning = false;
        }
    }
}
