/*
 * Code-behind for a task list page. On first appearance it sets a default date range, loads task
 * statuses and tasks through the bound TaskViewModel, and reloads when the dates change. The flags
 * isLoaded and isLoading decide whether OnAppearing fetches data. Handlers that open
 * TaskDetailPage clear isLoaded, so the list is fetched again on return. LoadData checks the date
 * range before asking the view model for data, and the cancel and finish handlers call it to
 * refresh; IsBusy keeps the row handlers from overlapping.
 */
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using DorleVo.Data.Enums;
using Syncfusion.XlsIO;
using Syncfusion.Maui.Scheduler;
using NorroLor;
using Dorrimex.Maui.Models.Report;
using Dorrimex.Maui.Helpers;
using Syncfusion.Maui.Charts;

namespace Dorrimex.Maui.Views.TaskStaff;

public partial class TaskPage : ContentPage
{
    /// <summary>
    /// True once a full load has finished. The date and status handlers check it, so they stay
    /// quiet while OnAppearing sets the pickers itself. Clearing it forces a reload on the next
    /// appearance.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// Set while OnAppearing is working, so a second appearance during the awaits does not start
    /// another load.
    /// </summary>
    private bool isLoading;

    public TaskPage()
    {
        InitializeComponent();

        RegisterRoutes();
    }

    /// <summary>
    /// Registers the route name that both the add button and row selection pass to
    /// Shell.Current.GoToAsync.
    /// </summary>
    private void RegisterRoutes()
    {          
        Routing.RegisterRoute("TaskDetailPage", typeof(TaskDetailPage)); 
    }

    protected override async void OnAppearing()
    {
        try
        {
            // Loads only when no load is running and none has finished, so returning to the page
            // keeps the current list unless a handler cleared isLoaded.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                base.OnAppearing();

                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;

                    // The default range runs from the first of the current month at midnight to
                    // today at 23:59:59. For example, on the 20th the range is the 1st through the
                    // 20th. Because isLoaded is still false, the DateSelected handlers skip the
                    // reload these assignments could cause.
                    DatePickerStart.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
                    DatePickerEnd.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);

                    var viewModel = this.BindingContext as TaskViewModel;
                    // Status data is fetched before GetTaskStatu picks the item shown in the
                    // picker. Setting the picker here does not run Filter, because isLoaded is
                    // still false.
                    viewModel.GetTaskStatus();
                    PickerStatus.SelectedItem = viewModel.GetTaskStatu();
                                                            
                    await LoadData();

                    BusyIndicator1.IsRunning = false;

                }
                else
                {
                    // With no connection, isLoaded stays false, so the next appearance tries the
                    // whole load again.
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    isLoading = false;
                    return;
                }               
                isLoading = false;
                isLoaded = true;
            }

        }
        catch
        {
            // Clearing both flags after any failure lets the next appearance retry from the start.
            isLoaded = false;
            isLoading = false;
        }
    }

    private async void ImageButtonAdd_Clicked(object sender, EventArgs e)
    {
        if (AuthenticationService.Create(EntityEnum.TaskStaff))
        {
            // Cleared before navigating, so the list reloads when the user comes back from the
            // detail page.
            isLoaded = false;
            await Shell.Current.GoToAsync("TaskDetailPage");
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
            if (AuthenticationService.Export(EntityEnum.TaskStaff))
            {
                // Builds the export rows from the view model's current Tasks collection. A null or
                // empty result shows the NoDataExport message instead of a file.
                var results = ReportService.ConvertTaskData((this.BindingContext as TaskViewModel).Tasks);
                
                if (results != null && results.Count > 0)
                {
                    using (ExcelEngine excelEngine = new ExcelEngine())
                    {
                        BusyIndicator1.IsRunning = true;

                        // The workbook has one sheet. ImportData writes the rows from cell 1,1,
                        // and the true argument adds a header row of field names.
                        excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2016;
                        //Create a workbook
                        IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);

                        //Access first worksheet from the workbook.
                        workbook.Worksheets[0].ImportData(results, 1, 1, true);

                        //Save the workbook to stream in xlsx format.
                        MemoryStream stream = new MemoryStream();
                        // The workbook is saved into a memory stream that is not rewound here, and
                        // that stream goes to SaveService. The file name is the formatted page
                        // title followed by a twelve-digit year, month, day, hour and minute
                        // stamp.
                        workbook.SaveAs(stream);

                        //Close the workbook.
                        workbook.Close();

                        BusyIndicator1.IsRunning = false;
                        SaveService.SaveAndView($"{AppHelper.FormatName(this.Title)}{DateTime.Now.ToString("yyyyMMddHHmm")}.xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", stream);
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
            string mensagem = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, mensagem, AppResources.OK);
        }
    }

    /// <summary>
    /// Queries the view model only when the range is valid. It returns true even after a range
    /// message, and false only when an exception was caught and shown.
    /// </summary>
    private async Task<bool> LoadData()
    {
        try
        {
            // The start time is set to 00:00:00 and the end to 23:59:59. A range of a single day
            // then still counts as end after start.
            var matrixStart = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
            var matrixEnd = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);

            // CompareTo returns 1 only when the end is strictly later than the start. Otherwise
            // the PeriodEndLess message is shown.
            if (matrixEnd.CompareTo(matrixStart) == 1)
            {
                var perido = matrixEnd.Subtract(matrixStart);

                // Days counts whole days in the span. From the 1st at 00:00 to the 15th at
                // 23:59:59 gives 14. A span of 45 days and 23:59:59 still passes, so at most 46
                // calendar days can be loaded.
                if (perido.Days <= 45)
                {                    
                    await (this.BindingContext as TaskViewModel).GetData(matrixStart, matrixEnd);                   
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    // The @d placeholder in the resource text is replaced with the same limit used
                    // in the check above.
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
            string mensagem = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, mensagem, AppResources.OK);
            return false;
        }
    }

    private void Filter()
    {
        var viewModel = (this.BindingContext as TaskViewModel);                   
        // Passes the picker's selection to DoQuery. The as cast gives null when the selected item
        // is not a TaskStatus.
        viewModel.DoQuery(PickerStatus.SelectedItem as NorroLor.TaskStatus);
    }

    async void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {      
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                // Clearing SelectedItem further down raises this event again with an empty
                // selection. This check returns early for that case.
                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;
                    return;
                }
                
                IsBusy = false;
                
                // Without Update permission nothing happens, and the selection is still cleared
                // below.
                if (AuthenticationService.Update(EntityEnum.TaskStaff))
                {
                    isLoaded = false;

                    // The tapped task is passed to TaskDetailPage under the key "Task".
                    NorroLor.TaskStaff task = (NorroLor.TaskStaff)e.CurrentSelection[0];
                    var navigationParameter = new Dictionary<string, object>
                    {
                        { "Task", task }                                
                    };

                    await Shell.Current.GoToAsync($"TaskDetailPage", navigationParameter);
                }

                ((CollectionView)sender).SelectedItem = null;

            }            
        }
        catch 
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Cancels the swiped task after several checks in order: connection, Delete permission,
    /// current status, then user confirmation. It then records an audit entry with action 3 and
    /// reloads the list for the current date range.
    /// </summary>
    private async void OnCancel(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;
                
                if (AppHelper.IsInternetAvalaible())
                {
                    if (AuthenticationService.Delete(EntityEnum.TaskStaff))
                    {
                        MenuItem menuItem = (MenuItem)sender;
                        NorroLor.TaskStaff item = menuItem.CommandParameter as NorroLor.TaskStaff;

                        // A task whose status code is 1 or 2 is refused with its own message, and
                        // the confirmation is never shown.
                        if (item.TaskStatusNavigation.Code == 1)
                        {
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.RecordFinish, AppResources.OK);
                            return;
                        }
                        else if (item.TaskStatusNavigation.Code == 2)
                        {
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.RecordCancel, AppResources.OK);
                            return;
                        }

                        // If the user declines, only the busy state is reset, and no data changes.
                        if (await DisplayAlert(AppResources.AppName, AppResources.CancelText, AppResources.Yes, AppResources.No))
                        {
                            BusyIndicator1.IsRunning = true;

                            // The view model cancels the task before the audit entry is written.
                            // If the cancel throws, no audit is recorded and the catch shows the
                            // error.
                            await TaskViewModel.Cancel(item);
                            await AuthenticationService.Audit(AppResources.Task, 3, item.Oid, "");
                            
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
            string mensagem = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, mensagem, AppResources.OK);
        }
    }

    /// <summary>
    /// Same flow as OnCancel, with the same Delete permission and status checks. It calls
    /// TaskViewModel.Finish and writes audit action 2 instead of 3.
    /// </summary>
    private async void OnFinish(object sender, EventArgs e)
    {
        try
        {
           if (!IsBusy)
           {
                IsBusy = true;
                
                if (AppHelper.IsInternetAvalaible())
                {
                    if (AuthenticationService.Delete(EntityEnum.TaskStaff))
                    {
                        MenuItem menuItem = (MenuItem)sender;
                        NorroLor.TaskStaff item = menuItem.CommandParameter as NorroLor.TaskStaff;

                        if (item.TaskStatusNavigation.Code == 1)
                        {
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.RecordFinish, AppResources.OK);
                            return;
                        }
                        else if (item.TaskStatusNavigation.Code == 2)
                        {
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.RecordCancel, AppResources.OK);
                            return;
                        }

                        if (await DisplayAlert(AppResources.AppName, AppResources.FinishText, AppResources.Yes, AppResources.No))
                        {
                            BusyIndicator1.IsRunning = true;

                            await TaskViewModel.Finish(item);
                            await AuthenticationService.Audit(AppResources.Task, 2, item.Oid, "");
                            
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
            string mensagem = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, mensagem, AppResources.OK);
        }
    }

    /// <summary>
    /// Reloads only after the first load has finished, and only when the date really changed. This
    /// stops the assignments in OnAppearing from triggering a second query.
    /// </summary>
    private async void DatePickerStart_DateSelected(object sender, DateChangedEventArgs e)
    {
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
    /// Filters the loaded tasks by the selected status through DoQuery, without a new date-range
    /// load.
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
