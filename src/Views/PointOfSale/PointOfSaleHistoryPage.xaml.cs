/*
 * Shows sales history for a date range, lets the user filter by status, export to Excel, open an
 * editable sale, or cancel a sale. OnAppearing loads once, guarded by isLoaded and isLoading. It
 * sets a default range, fills the status picker, then calls LoadData, which checks the range and
 * asks the view model for data. The date pickers reload through LoadData, and the status picker
 * filters through the view model; both wait until isLoaded is true. Selection and cancel handlers
 * use the page's IsBusy to ignore taps while one is running, and they clear isLoaded or reload so
 * the list stays current.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using NorroLor;
using Syncfusion.XlsIO;
using Dorrimex.Maui.Models.Report;
using DorleVo.Data.Enums;
using Syncfusion.Maui.Core;

namespace Dorrimex.Maui.Views.PointOfSale;

public partial class PointOfSaleHistoryPage : ContentPage
{
    /// <summary>
    /// Set after the first load completes; the date and status handlers do nothing until then, and
    /// clearing it makes the next OnAppearing load again.
    /// </summary>
    private bool isLoaded = false;
    /// <summary>
    /// Stops a second OnAppearing from starting a load while the first is still awaiting.
    /// </summary>
    private bool isLoading = false;

    public PointOfSaleHistoryPage()
    {
        InitializeComponent();
    }

    protected async override void OnAppearing()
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

                    // The default range runs from the first of the current month at 00:00 to today
                    // at 23:59:59, for example day 1 to day 14 on the 14th. isLoaded is still
                    // false, so the DateSelected handlers skip these changes.
                    DatePickerStart.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
                    DatePickerEnd.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);
                    PointOfSaleHistoryViewModel viewModel = this.BindingContext as PointOfSaleHistoryViewModel;
                    viewModel.GetSaleStatus();
                    // The status picker is set while isLoaded is false, so
                    // PickerStatus_SelectedIndexChanged does not filter yet.
                    PickerStatus.SelectedItem = viewModel.GetSaleStatu();

                    bool loaded = await LoadData();
                    BusyIndicator1.IsRunning = false;
                    // LoadData returns false only when it caught an exception. Leaving isLoaded
                    // false lets the next appearance retry.
                    if (!loaded)
                    {
                        isLoading = false;
                        return;
                    }
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    // This path falls through to set isLoaded, so a later appearance does not load
                    // again.
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
                isLoading = false;
                isLoaded = true;
            }
        }
        catch (Exception ex)
        {
            // Both flags are reset so the next appearance starts a fresh load.
            isLoaded = false;
            isLoading = false;
            BusyIndicator1.IsRunning = false;
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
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
            if (AuthenticationService.Export(EntityEnum.Sale))
            {
                // Exports the Sales currently held by the view model, converted to report rows.
                List<ReportSale> models = ReportService.ConvertSaleData((this.BindingContext as PointOfSaleHistoryViewModel).Sales);
                if (models != null && models.Count > 0)
                {
                    // The using declaration disposes the engine when the method exits.
                    using var excelEngine = new ExcelEngine();
                    BusyIndicator1.IsRunning = true;
                    excelEngine.Excel.DefaultVersion = ExcelVersion.Xlsx;
                    IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);
                    // Writes the rows starting at cell A1, with the true argument adding a header
                    // row of property names.
                    workbook.Worksheets[0].ImportData(models, 1, 1, true);

                    MemoryStream stream = new MemoryStream();
                    workbook.SaveAs(stream);
                    workbook.Close();

                    BusyIndicator1.IsRunning = false;
                    // The file name is the formatted page title plus a twelve-digit year, month,
                    // day, hour and minute stamp.
                    SaveService.SaveAndView($"{AppHelper.FormatName(this.Title)}{DateTime.Now:yyyyMMddHHmm}.xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", stream);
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
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    private async Task<bool> LoadData()
    {
        try
        {
            // Time parts are dropped and rebuilt, so the query covers whole days from 00:00:00 on
            // the start date to 23:59:59 on the end date.
            DateTime startDate = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
            DateTime endDate = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);

            // The same day passes because the end is 23:59:59, which is later than the 00:00:00
            // start.
            if (endDate.CompareTo(startDate) == 1)
            {
                // Days counts whole days only: an end 45 calendar days after the start differs by
                // 45 days 23:59:59, so Days is 45 and passes, while 46 days is refused.
                if (endDate.Subtract(startDate).Days <= 45)
                {
                    await (this.BindingContext as PointOfSaleHistoryViewModel).GetData(startDate, endDate);
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    // The resource text holds an "@d" placeholder, which is filled with the 45-day
                    // limit.
                    await DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);
                }
            }
            else
            {
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
            }
            // Also true after a range alert, because the user was already told; only the exception
            // path returns false.
            return true;
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
            return false;
        }
    }

    /// <summary>
    /// Passes the selected status to the view model's DoQuery without calling GetData again.
    /// </summary>
    private void Filter() { (this.BindingContext as PointOfSaleHistoryViewModel).DoQuery(PickerStatus.SelectedItem as SaleStatus); }

    private async void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            // IsBusy drops taps that arrive while a previous selection is still being handled.
            if (!IsBusy)
        {
            IsBusy = true;
            if (e.CurrentSelection.Any())
            {
                IsBusy = false;
                Sale sale = (Sale)e.CurrentSelection[0];
                // Only a non-null sale whose status code is 1 opens, and only when the user may
                // update sales; otherwise the selection is just cleared.
                if (AuthenticationService.Update(EntityEnum.Sale) && sale != null && sale.SaleStatusNavigation?.Code == 1)
                {
                    // Clearing isLoaded makes this page load again when it reappears after
                    // editing.
                    isLoaded = false;

                    Dictionary<string, object> parameters = new Dictionary<string, object>
                    {
                        { $"Sale", sale }
                    };
                    // Navigates to the absolute "//sale" route with the sale under the key "Sale".
                    await Shell.Current.GoToAsync("//sale", parameters);
                }
                // Clearing the selection lets the same row be tapped again; the empty selection
                // this fires goes to the else branch.
                CollectionView1.SelectedItem = null;
            }
            else
            {
                IsBusy = false;
            }
        }
        }
        catch { IsBusy = false; }
    }

    private async void OnCancel(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
        {
            IsBusy = true;
            if (AppHelper.IsInternetAvalaible())
            {
                if (AuthenticationService.Delete(EntityEnum.Sale))
                {
                    var menuItem = (MenuItem)sender;
                    // The sale to cancel comes from the context menu item's CommandParameter.
                    Sale item = menuItem.CommandParameter as Sale;

                    // Status codes 2 and 0 stop with their own messages, so only other codes reach
                    // the confirmation prompt.
                    if (item.SaleStatusNavigation.Code == 2)
                    {
                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.RecordFinish, AppResources.OK);
                        return;
                    }

                    if (item.SaleStatusNavigation.Code == 0) {
                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.RecordCancel, AppResources.OK);
                        return;
                    }

                    bool answer = await DisplayAlert(AppResources.AppName, AppResources.CancelText, AppResources.Yes, AppResources.No);
                    if (answer)
                    {
                        BusyIndicator1.IsRunning = true;
                        // The sale is cancelled and an audit entry is written with its Oid. The
                        // list is then reloaded so it shows the new status.
                        await PointOfSaleHistoryViewModel.Cancel(item);
                        await AuthenticationService.Audit(AppResources.Sale, 2, item.Oid, "");
                        await LoadData();
                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.CancelSuccess, AppResources.OK);
                    }
                    else { IsBusy = false; BusyIndicator1.IsRunning = false; }
                }
                else
                {
                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.DeleteNotAuthorized, AppResources.OK);
                }
            }
            else
            {
                IsBusy = false;
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
            }
        }
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    private async void DatePickerStart_DateSelected(object sender, DateChangedEventArgs e)
    {
        // Ignored before the first load and when the date did not change, so the defaults set in
        // OnAppearing do not trigger a second fetch.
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
    private void PickerStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Ignored before the first load. After that it refilters the data already held rather than
        // fetching again.
        if (isLoaded)
        {
            BusyIndicator1.IsRunning = true;
            Filter();
            BusyIndicator1.IsRunning = false;
        }
    }
}
