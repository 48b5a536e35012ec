/*
 * Shows a list of suppliers held by the bound SupplierViewModel and lets the user open, add,
 * delete and export them. Each action is first checked against AuthenticationService permissions
 * for the Supplier entity. The list is fetched on first appearance, and the isLoaded flag is
 * cleared before navigating to SupplierDetailPage so that the list is fetched again when the page
 * reappears. Deletion calls the view model, writes an audit entry and then reloads the list
 * directly. Export turns the current Suppliers collection into rows, writes them into a one-sheet
 * Excel workbook in memory and hands the stream to SaveService.
 */
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.XlsIO;

namespace Dorrimex.Maui.Views.Supplier;

public partial class SupplierPage : ContentPage
{
    /// <summary>
    /// Set after a load attempt finishes so that later appearances skip fetching. It is cleared by
    /// the add and select handlers and by a failed load.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// Stops a second load from starting while the first is still awaiting, since OnAppearing can
    /// fire again before it completes.
    /// </summary>
    private bool isLoading;

    public SupplierPage()
    {
        InitializeComponent();
        // Registered here so the relative routes used by GoToAsync in the add and select handlers
        // resolve to SupplierDetailPage.
        RegisterRoutes();
    }

    private void RegisterRoutes()
    {
        Routing.RegisterRoute(nameof(SupplierDetailPage), typeof(SupplierDetailPage));
    }

    protected override async void OnAppearing()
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
                    await LoadData();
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
            // Clearing both flags after a failure means the next appearance tries the load again.
            BusyIndicator1.IsRunning = false;
            isLoaded = false;
            isLoading = false;
        }
    }

    async void ImageButtonAdd_Clicked(object sender, EventArgs e)
    {
        if (AuthenticationService.Create(EntityEnum.Supplier))
        {
            // Forces a fresh fetch when the user comes back from the detail page after creating a
            // supplier.
            isLoaded = false;
            await Shell.Current.GoToAsync($"{nameof(SupplierDetailPage)}");
        }
        else
        {
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.AppName, AppResources.CreateNotAuthorized, AppResources.OK);
        }
    }

    private async void ToolbarItemExport_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (AuthenticationService.Export(EntityEnum.Supplier))
            {
                var objList = ReportService.ConvertSupplierData((BindingContext as SupplierViewModel).Suppliers);
                if (objList != null)
                {
                    if (objList.Count > 0)
                    {
                        using (ExcelEngine excelEngine = new ExcelEngine())
                        {
                            BusyIndicator1.IsRunning = true;
                            excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2016;
                            IWorkbook workBook = excelEngine.Excel.Workbooks.Create(1);
                            // Writes the rows starting at cell A1 (row 1, column 1); the true
                            // argument makes the first row hold the field names as headers.
                            workBook.Worksheets[0].ImportData(objList, 1, 1, true);
                            // The stream is not disposed in this block; it is handed to
                            // SaveService, which is called without awaiting.
                            MemoryStream stream = new MemoryStream();
                            workBook.SaveAs(stream);
                            workBook.Close();
                            BusyIndicator1.IsRunning = false;
                            // The file name is the formatted page title followed by a twelve-digit
                            // timestamp to the minute and the .xlsx extension, saved with the Open
                            // XML spreadsheet MIME type.
                            _ = SaveService.SaveAndView(AppHelper.FormatName(Title) + DateTime.Now.ToString("yyyyMMddHHmm") + ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", stream);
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
            string error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }

    /// <summary>
    /// Errors are passed on to the caller, whose own catch reports them or marks the page for
    /// reloading.
    /// </summary>
    private async Task<bool> LoadData()
    {
        try
        {
            await (BindingContext as SupplierViewModel).GetData();
            return true;
        }
        catch
        {
            throw;
        }
    }

    private async void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            // IsBusy is the page's inherited busy flag, checked here and in OnDelete so that only
            // one of these handlers proceeds at a time.
            if (!IsBusy)
            {
                IsBusy = true;
                // Clearing SelectedItem at the end of this handler raises SelectionChanged again
                // with an empty selection, which returns here without navigating.
                if (e.CurrentSelection.Any() == false)
                {
                    IsBusy = false;
                    return;
                }

                IsBusy = false;
                if (AuthenticationService.Update(EntityEnum.Supplier))
                {
                    isLoaded = false;
                    var item = (NorroLor.Supplier)e.CurrentSelection[0];
                    // The supplier is passed under the key "Supplier", so the detail page must
                    // read it under that same name.
                    var par = new Dictionary<string, object> { { "Supplier", item } };
                    await Shell.Current.GoToAsync($"{nameof(SupplierDetailPage)}", par);
                }
                // Resetting the selection lets the same row be tapped again; it runs whether or
                // not the user may update.
                CollectionView1.SelectedItem = null;
            }
        }
        catch
        {
            IsBusy = false;
        }
    }

    private async void OnDelete(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;
                if (AppHelper.IsInternetAvalaible())
                {
                    if (AuthenticationService.Delete(EntityEnum.Supplier))
                    {
                        // The delete action comes from a MenuItem whose CommandParameter carries
                        // the row's supplier.
                        var menuItem = (MenuItem)sender;

                        if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                        {
                            NorroLor.Supplier item = menuItem.CommandParameter as NorroLor.Supplier;
                            BusyIndicator1.IsRunning = true;
                            await SupplierViewModel.Delete(item);
                            // The audit record is written only after the delete call returns,
                            // using the supplier's Oid and an empty detail string.
                            await AuthenticationService.Audit(AppResources.Supplier, (short)AuditEnum.Delete, item.Oid, "");
                            // The list is refetched here directly rather than through isLoaded,
                            // because the page stays visible and OnAppearing will not run again.
                            await LoadData();
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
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
            string error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }
}
