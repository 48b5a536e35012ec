/*
 * Shows expenses for a date range, filters them by status, exports them to an Excel workbook, and
 * lets the user open, cancel or finish an expense. On first appearance the page sets default dates
 * and a default status, then LoadData checks the range and asks ExpenseViewModel.GetData for rows.
 * Later date changes call LoadData again, while a status change only runs Filter over the rows
 * already loaded. The isLoaded and isLoading flags control when loading happens, and the page's
 * IsBusy property stops the selection, cancel and finish handlers from running twice at once.
 * Opening the detail page clears isLoaded, so the list reloads when the user comes back.
 */
using Dorrimex.Maui.Models.Report;
using Syncfusion.XlsIO;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using NorroLor;
using DorleVo.Data.Enums;

namespace Dorrimex.Maui.Views.Expense;

public partial class ExpensePage : ContentPage
{
    /// <summary>
    /// Set only after a first load that did not throw. The date and status handlers reload or
    /// filter only when it is true. It is cleared before going to the detail page so the next
    /// appearance reloads.
    /// </summary>
    private bool isLoaded;

    /// <summary>
    /// Stops a second OnAppearing from starting a load while the first one is still awaiting.
    /// </summary>
    private bool isLoading;

    public ExpensePage()
    {
        InitializeComponent();

        RegisterRoutes();
    }

    #region Overrides

    protected override async void OnAppearing()
    {
        try
        {
            // Work runs only when nothing is loaded and no load is in progress. After a successful
            // load, later appearances do nothing.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;

                base.OnAppearing();

                var loaded = false;

                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;

                    // The start date defaults to the first day of the current month and the end
                    // date to today at 23:59:59. Because isLoaded is still false, the DateSelected
                    // handlers these assignments trigger do not reload.
                    DatePickerStart.Date = new(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
                    DatePickerEnd.Date = new(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);

                    var viewModel = BindingContext as ExpenseViewModel;

                    // GetExpenseStatus is called before GetExpenseStatu supplies the picker's
                    // selected item. The selection change does not run Filter yet because isLoaded
                    // is false.
                    viewModel!.GetExpenseStatus();
                    PickerStatus.SelectedItem = viewModel.GetExpenseStatu();

                    // LoadData returns true even when it rejects the range with an alert. So
                    // isLoaded becomes true unless LoadData caught an exception.
                    loaded = await LoadData();

                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;

                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }

                // Without internet, loaded stays false, so the next appearance tries again.
                isLoading = false;

                isLoaded = loaded;
            }
        }
        catch
        {
            // Both flags are reset so a later appearance can retry the load.
            isLoaded = false;

            isLoading = false;
        }
    }

    #endregion

    #region Events

    private async void ImageButtonAdd_Clicked(object sender, EventArgs e)
    {
        // When the Create check passes, isLoaded is cleared so the list reloads on return, and the
        // detail page opens with no parameters.
        if (AuthenticationService.Create(EntityEnum.Expense))
        {
            isLoaded = false;

            await Shell.Current.GoToAsync("ExpenseDetailPage");
        }
        else
        {
            BusyIndicator1.IsRunning = false;

            await DisplayAlert(AppResources.AppName, AppResources.CreateNotAuthorized, AppResources.OK);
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
            // Converts the view model's current Expenses into report rows and writes them into the
            // first worksheet of a new Excel 2016 workbook, starting at row 1, column 1, with a
            // header row. The workbook is saved to memory and handed to SaveService.
            if (AuthenticationService.Export(EntityEnum.Expense))
            {
                var viewModel = BindingContext as ExpenseViewModel;

                var data = ReportService.ConvertExpenseData(viewModel!.Expenses);

                // A null or empty conversion result shows NoDataExport instead of creating a
                // workbook.
                if (data is not null && data.Count > 0)
                {
                    using (ExcelEngine excelEngine = new())
                    {
                        BusyIndicator1.IsRunning = true;

                        excelEngine.Excel.DefaultVersion = Syncfusion.XlsIO.ExcelVersion.Excel2016;

                        IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);

                        workbook.Worksheets[0].ImportData(data, 1, 1, true);

                        MemoryStream stream = new();

                        workbook.SaveAs(stream);

                        workbook.Close();

                        BusyIndicator1.IsRunning = false;

                        // The workbook is already closed; the stream holds the saved bytes. The
                        // file name is AppHelper.FormatName(Title) followed by a 12-digit
                        // timestamp to the minute and .xlsx.
                        SaveService.SaveAndView($"{AppHelper.FormatName(Title)}{DateTime.Now:yyyyMMddHHmm}.xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", stream);
                    }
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

            // CheckError turns the exception into the message text shown to the user.
            var message = await AppHelper.CheckError(ex);

            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    private async void DatePickerStart_DateSelected(object sender, DateChangedEventArgs e)
    {
        // Reloads only after the first load and only when the date really changed.
        if (isLoaded && e.NewDate != e.OldDate)
        {
            BusyIndicator1.IsRunning = true;

            await LoadData();

            BusyIndicator1.IsRunning = false;
        }
    }

    private async void DatePickerEnd_DateSelected(object sender, DateChangedEventArgs e)
    {
        // Same rule as for the start date: reload only after the first load and on a real change.
        if (isLoaded && e.NewDate != e.OldDate)
        {
            BusyIndicator1.IsRunning = true;

            await LoadData();

            BusyIndicator1.IsRunning = false;
        }
    }

    private void PickerStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Filters the rows already loaded rather than fetching again.
        if (isLoaded)
        {
            BusyIndicator1.IsRunning = true;

            Filter();

            BusyIndicator1.IsRunning = false;
        }
    }

    private async void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            // IsBusy is set and then released before the permission check, so it guards only the
            // empty-selection check.
            if (!IsBusy)
            {
                IsBusy = true;

                // Setting SelectedItem to null below raises this event again with an empty
                // selection, and that call returns here.
                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;

                    return;
                }

                IsBusy = false;

                // If Update is not allowed, nothing is shown, but the selection is still cleared.
                if (AuthenticationService.Update(EntityEnum.Expense))
                {
                    isLoaded = false;

                    // The selected expense is passed to the detail page under the key "Expense".
                    var selectedItem = (NorroLor.Expense)e.CurrentSelection[0];

                    var parameters = new Dictionary<string, object>
                    {
                        { "Expense",  selectedItem}
                    };

                    await Shell.Current.GoToAsync("ExpenseDetailPage", parameters);
                }

                // Clearing the selection lets the same item be tapped again.
                CollectionView1.SelectedItem = null;
            }
        }
        catch
        {
            IsBusy = false;
        }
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
                    if (AuthenticationService.Delete(EntityEnum.Expense))
                    {
                        // The swipe or context MenuItem carries the expense in its
                        // CommandParameter.
                        var menu = (MenuItem)sender;

                        var cancelitem = menu.CommandParameter as NorroLor.Expense;

                        // Code 0 shows RecordFinish and code 2 shows RecordCancel, and the record
                        // is left unchanged. Any other code asks for confirmation.
                        if (cancelitem!.ExpenseStatusNavigation.Code == 0)
                        {
                            IsBusy = false;

                            BusyIndicator1.IsRunning = false;

                            await DisplayAlert(AppResources.AppName, AppResources.RecordFinish, AppResources.OK);
                        }
                        else if (cancelitem!.ExpenseStatusNavigation.Code == 2)
                        {
                            IsBusy = false;

                            BusyIndicator1.IsRunning = false;

                            await DisplayAlert(AppResources.AppName, AppResources.RecordCancel, AppResources.OK);
                        }
                        else
                        {
                            if (await DisplayAlert(AppResources.AppName, AppResources.CancelText, AppResources.Yes, AppResources.No))
                            {
                                BusyIndicator1.IsRunning = true;

                                // Order is cancel, then audit with action 3 and the expense's Oid,
                                // then reload so the list shows the new status before the success
                                // alert.
                                await ExpenseViewModel.Cancel(cancelitem);

                                await AuthenticationService.Audit(AppResources.Expense, 3, cancelitem.Oid);

                                await LoadData();

                                IsBusy = false;

                                BusyIndicator1.IsRunning = false;

                                await DisplayAlert(AppResources.AppName, AppResources.CancelSuccess, AppResources.OK);
                            }
                            else
                            {
                                IsBusy = false;

                                BusyIndicator1.IsRunning = false;
                            }
                        }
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

            var message = await AppHelper.CheckError(ex);

            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    private async void OnFinish(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    // If Update is not allowed here, the busy flags are reset without an alert.
                    if (AuthenticationService.Update(EntityEnum.Expense))
                    {
                        var menu = (MenuItem)sender;

                        var finishitem = menu.CommandParameter as NorroLor.Expense;

                        // The same status codes as in OnCancel block the action: 0 shows
                        // RecordFinish and 2 shows RecordCancel.
                        if (finishitem!.ExpenseStatusNavigation.Code == 0)
                        {
                            IsBusy = false;

                            BusyIndicator1.IsRunning = false;

                            await DisplayAlert(AppResources.AppName, AppResources.RecordFinish, AppResources.OK);
                        }
                        else if (finishitem!.ExpenseStatusNavigation.Code == 2)
                        {
                            IsBusy = false;

                            BusyIndicator1.IsRunning = false;

                            await DisplayAlert(AppResources.AppName, AppResources.RecordCancel, AppResources.OK);
                        }
                        else
                        {
                            if (await DisplayAlert(AppResources.AppName, AppResources.FinishText, AppResources.Yes, AppResources.No))
                            {
                                BusyIndicator1.IsRunning = true;

                                // Same order as OnCancel, but with Finish and audit action 2.
                                await ExpenseViewModel.Finish(finishitem);

                                await AuthenticationService.Audit(AppResources.Expense, 2, finishitem.Oid);

                                await LoadData();

                                IsBusy = false;

                                BusyIndicator1.IsRunning = false;

                                await DisplayAlert(AppResources.AppName, AppResources.FinishSuccess, AppResources.OK);
                            }
                            else
                            {
                                IsBusy = false;

                                BusyIndicator1.IsRunning = false;
                            }
                        }
                    }
                    else
                    {
                        IsBusy = false;

                        BusyIndicator1.IsRunning = false;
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

            var message = await AppHelper.CheckError(ex);

            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    #endregion

    #region Methods

    private void RegisterRoutes()
    {
        // Registers the route name that GoToAsync("ExpenseDetailPage") resolves.
        Routing.RegisterRoute(nameof(ExpenseDetailPage), typeof(ExpenseDetailPage));
    }

    /// <summary>
    /// Builds the range from the pickers: start at 00:00:00 and end at 23:59:59. The end must be
    /// later than the start, and the whole days between them must not exceed 45. For example, the
    /// same date on both pickers gives a span of 0 days 23:59:59, which is accepted. Dates 46 days
    /// apart give Days = 46, which triggers the PeriodNotGreater alert. The method returns false
    /// only when an exception is caught.
    /// </summary>
    private async Task<bool> LoadData()
    {
        try
        {
            var startDate = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);

            var endDate = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);

            // CompareTo returns 1 only when endDate is later. Since the end time is always
            // 23:59:59, this fails only when the end date is an earlier day.
            if (endDate.CompareTo(startDate) == 1)
            {
                if (endDate.Subtract(startDate).Days <= 45)
                {
                    var viewModel = BindingContext as ExpenseViewModel;

                    await viewModel!.GetData(startDate, endDate);
                }
                else
                {
                    BusyIndicator1.IsRunning = false;

                    // The "@d" placeholder in the message is replaced with the 45-day limit.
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
        catch
        {
            return false;
        }
    }

    private void Filter()
    {
        var viewModel = BindingContext as ExpenseViewModel;

        // The picker's item is passed as ExpenseStatus, or as null if it is not one, and DoQuery
        // filters the view model's data with it.
        viewModel!.DoQuery(PickerStatus.SelectedItem as ExpenseStatus);
    }
    #endregion
}
