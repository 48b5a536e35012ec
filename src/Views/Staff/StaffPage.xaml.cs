/*
 * Code-behind for a staff list page: on first appearance it loads the view model's staff data if a
 * connection is available, and it lets the user add, open, delete or export staff records. Two
 * page fields, isLoaded and isLoading, gate that load, and the add and selection handlers clear
 * isLoaded before going to StaffDetailPage, so the list reloads when the user comes back. A
 * selected record reaches the detail page as a Shell navigation parameter. The delete and
 * selection handlers use the page's IsBusy flag to ignore overlapping triggers, and they reset it
 * on each branch and in their catch blocks. Export turns the view model's Staffs into report rows
 * and writes them to an xlsx workbook held in memory.
 */
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using NorroLor;
using DorleVo.Data.Enums;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using Dorrimex.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.Staff;

public partial class StaffPage
{
    /// <summary>
    /// Set only after a successful LoadData; the add and selection handlers clear it so the next
    /// OnAppearing reloads.
    /// </summary>
    bool isLoaded;
    /// <summary>
    /// OnAppearing is async void, so it can run again while a load is still awaited; this flag
    /// keeps that second call from starting another load.
    /// </summary>
    bool isLoading;

    public StaffPage()
	{
        InitializeComponent();

        RegisterRoutes();
    }

    private void RegisterRoutes()
    {
        // Lets the GoToAsync calls below resolve nameof(StaffDetailPage) as a route.
        Routing.RegisterRoute(nameof(StaffDetailPage), typeof(StaffDetailPage));
    }

    protected override async void OnAppearing()
    {
        try
        {
            // Skips work while a load is in flight or after one has succeeded.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                base.OnAppearing();

                bool loaded = false;
                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;
                    loaded = await LoadData();
                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    // Offline: no load is attempted, so loaded stays false and the next appearance
                    // tries again.
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName,
                        AppResources.NoInternet, AppResources.OK);
                }

                // Marked loaded only when LoadData succeeded, so an offline or failed load is
                // retried on the next appearance.
                isLoading = false;
                isLoaded = loaded;
            }
        }
        catch
        {
            // Any exception leaves the page unloaded and unlocked, so the next appearance retries.
            isLoaded = false;
            isLoading = false;
        }
    }


    private async void ImageButtonAdd_Clicked(object sender, EventArgs e)
    {
        // Check the authorization
        if (AuthenticationService.Create(EntityEnum.Staff))
        {
            // Clearing this makes the list reload when the user returns from creating a record.
            isLoaded = false;
            await Shell.Current.GoToAsync(nameof(StaffDetailPage));
        }
        else
        {
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.AppName,
                AppResources.CreateNotAuthorized, AppResources.OK);
        }
    }

    private async void ToolbarItemExport_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (AuthenticationService.Export(EntityEnum.Staff))
            {
                List<Models.Report.ReportStaff> reportStaffs =
                    ReportService.ConvertStaffData((BindingContext as StaffViewModel).Staffs);

                // A null or empty conversion shows NoDataExport instead of writing an empty
                // workbook.
                if (reportStaffs != null && reportStaffs.Count > 0)
                {
                    BusyIndicator1.IsRunning = true;

                    using (Syncfusion.XlsIO.ExcelEngine excelEngine = new Syncfusion.XlsIO.ExcelEngine())
                    {
                        excelEngine.Excel.DefaultVersion = Syncfusion.XlsIO.ExcelVersion.Xlsx;
                        Syncfusion.XlsIO.IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);

                        // Writes the rows from cell 1,1 with a header row taken from the report
                        // type's properties.
                        workbook.Worksheets[0].ImportData(reportStaffs, 1, 1, true);

                        MemoryStream stream = new MemoryStream();
                        // The workbook is saved into the stream before Close, so the stream holds
                        // the file bytes that SaveAndView receives.
                        workbook.SaveAs(stream);

                        workbook.Close();

                        BusyIndicator1.IsRunning = false;
                        // The yyyyMMddHHmm stamp adds 12 digits with minute resolution, so two
                        // exports in the same minute get the same file name.
                        SaveService.SaveAndView(
                            $"{AppHelper.FormatName(Title)}{DateTime.Now:yyyyMMddHHmm}{".xlsx"}",
                            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", stream);
                    }
                }
                else
                {
                    BusyIndicator1.IsRunning = false;

                    await DisplayAlert(AppResources.AppName,
                        AppResources.NoDataExport, AppResources.OK);
                }
            }
            else
            {
                BusyIndicator1.IsRunning = false;

                await DisplayAlert(AppResources.AppName,
                    AppResources.ExportNotAuthorized, AppResources.OK);
            }
        }
        catch (Exception exception)
        {
            BusyIndicator1.IsRunning = false;

            // CheckError turns the exception into the message text shown to the user.
            string error = await AppHelper.CheckError(exception);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }

    /// <summary>
    /// Shows a failed load and returns false instead of throwing, so the page stays unloaded.
    /// </summary>
    async Task<bool> LoadData()
    {
        try
        {
            // Any failure in GetData is caught below, so callers only see true or false.
            await (BindingContext as StaffViewModel).GetData();
            return true;
        }
        catch (Exception ex)
        {
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
            return false;
        }
    }


    async void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            // Ignores a second selection event while one is still being handled.
            if (!IsBusy)
            {
                IsBusy = true;

                // Setting SelectedItem to null at the end raises this event again with an empty
                // selection; that call returns here.
                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;
                    return;
                }

                // The busy flag is released before navigation, so it is not held while GoToAsync
                // is awaited.
                IsBusy = false;

                // Check the authorization
                if (AuthenticationService.Update(EntityEnum.Staff))
                {
                    // Makes the list reload after returning from the edit page.
                    isLoaded = false;

                    NorroLor.Staff obj = (NorroLor.Staff)e.CurrentSelection[0];

                    // The detail page receives the record under the key "Staff", the name of the
                    // type.
                    Dictionary<string, object> parameters = new Dictionary<string, object>
                    {
                        { nameof(NorroLor.Staff), obj }
                    };

                    await Shell.Current.GoToAsync(nameof(StaffDetailPage), parameters);
                }

                // Clearing the selection lets the same row be tapped again; this also runs when
                // update is not authorized, and no message is shown in that case.
                CollectionView1.SelectedItem = null;
            }
        }
        catch
        {
            IsBusy = false;
        }
    }

    async void OnDelete(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    // A record is deleted only while more than one staff record exists. With one
                    // record, or with Staffs null (null > 1 is false), RemoveAll is shown instead.
                    if ((BindingContext as StaffViewModel).Staffs?.Count > 1)
                    {
                        // Check the authorization
                        if (AuthenticationService.Delete(EntityEnum.Staff))
                        {
                            var menuItem = (MenuItem)sender;

                            bool answer = await DisplayAlert(AppResources.AppName,
                                AppResources.DeleteText,
                                AppResources.Yes, AppResources.No);

                            if (answer)
                            {
                                NorroLor.Staff item = menuItem.CommandParameter as NorroLor.Staff;

                                BusyIndicator1.IsRunning = true;
                                // The order is delete, audit with the record's Oid, then reload
                                // the list; a failed reload has already shown its own error inside
                                // LoadData, and its result is ignored here.
                                await StaffViewModel.Delete(item);

                                await AuthenticationService.Audit(AppResources.Staff,
                                    (int)AuditActionEnum.Delete, item.Oid);

                                await LoadData();

                                // Both the busy flag and the indicator are reset before the
                                // success message, so the page is usable while the alert is open.
                                IsBusy = false;
                                BusyIndicator1.IsRunning = false;
                                await DisplayAlert(AppResources.AppName,
                                    AppResources.DeleteSuccess, AppResources.OK);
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
                            await DisplayAlert(AppResources.AppName,
                                AppResources.DeleteNotAuthorized, AppResources.OK);
                        }
                    }
                    else
                    {
                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName,
                            AppResources.RemoveAll, AppResources.OK);
                    }
                }
                else
                {
                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName,
                        AppResources.NoInternet, AppResources.OK);
                }
            }
        }
        catch (Exception exception)
        {
            // Resets both flags so a failed delete does not block later selections or deletes.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;

            string error = await AppHelper.CheckError(exception);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }
}
