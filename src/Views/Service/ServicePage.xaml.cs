/*
 * Lists services in a .NET MAUI Shell page: the first appearance loads data through the bound
 * ServiceViewModel, and handlers let the user add, open, delete and export services, each gated by
 * an AuthenticationService permission check for the Service entity. The isLoaded and isLoading
 * flags stop OnAppearing from reloading while a load is running or after one has succeeded.
 * Opening the detail page clears isLoaded, so coming back refetches the list. The selection and
 * delete handlers share the page's IsBusy property to ignore repeated taps, and loading, selection
 * and export expect BindingContext to be a ServiceViewModel.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models.Report;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.XlsIO;

namespace Dorrimex.Maui.Views.Service;

public partial class ServicePage : ContentPage
{
    /// <summary>
    /// True only after LoadData succeeds; cleared before navigating to the detail page so the list
    /// is fetched again on return.
    /// </summary>
    bool isLoaded = false;
    /// <summary>
    /// Set while a load is being awaited so that a second OnAppearing in that window does nothing.
    /// </summary>
    bool isLoading = false;

    public ServicePage()
    {
        InitializeComponent();

        RegisterRoutes();
    }

    private void RegisterRoutes()
    {
        // Lets the GoToAsync calls below resolve ServiceDetailPage by its type name.
        Routing.RegisterRoute(nameof(ServiceDetailPage), typeof(ServiceDetailPage));
    }

    /// <summary>
    /// Any exception escaping this async void method lands in the catch, which resets both flags so
    /// the next appearance retries the load.
    /// </summary>
    protected override async void OnAppearing()
    {
        try
        {
            if (!isLoading)
            {
                if (!isLoaded)
                {
                    isLoading = true;
                    // The base call runs only when a load starts; later appearances skip it along
                    // with the rest of this block.
                    base.OnAppearing();

                    //Check for internet availibilty  
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;
                        // LoadData returns false instead of throwing, so isLoaded stays false
                        // after a failed fetch and the next appearance tries again.
                        isLoaded = await LoadData();
                        BusyIndicator1.IsRunning = false;
                    }
                    else
                    {
                        BusyIndicator1.IsRunning = false;
                        // When offline, isLoaded stays false, so the next appearance checks
                        // connectivity again.
                        await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }

                    // Reached on both branches, so a later appearance can start a new load.
                    isLoading = false;
                }
            }
        }
        catch
        {
            isLoaded = false;
            isLoading = false;
        }
    }

    private async void ImageButtonAdd_Clicked(object sender, EventArgs e)
    {
        if (AuthenticationService.Create(DorleVo.Data.Enums.EntityEnum.Service))
        {
            //Set as not loaded  
            isLoaded = false;

            // Navigates with no Service parameter, unlike the selection handler, which passes the
            // tapped item.
            await Shell.Current.GoToAsync(nameof(ServiceDetailPage));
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
            if (AuthenticationService.Export(DorleVo.Data.Enums.EntityEnum.Service))
            {
                // Converts the view model's Services into report rows; a null or empty result goes
                // to the NoDataExport branch.
                List<Models.Report.ReportService> reportServices = ReportService.ConvertServiceData((BindingContext as ServiceViewModel).Services);

                if (reportServices != null && reportServices.Count > 0)
                {
                    using (ExcelEngine excelEngine = new ExcelEngine())
                    {
                        //Show BusyIndicator  
                        BusyIndicator1.IsRunning = true;

                        //Initialize Excel  
                        excelEngine.Excel.DefaultVersion = ExcelVersion.Xlsx;

                        //Create Workbook  
                        IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);

                        //Import Data  
                        workbook.Worksheets[0].ImportData(reportServices, 1, 1, true);

                        //Save Changes  
                        MemoryStream memoryStream = new MemoryStream();
                        // The workbook is saved into the memory stream, and that stream is then
                        // passed to SaveService.SaveAndView instead of being disposed in this
                        // method.
                        workbook.SaveAs(memoryStream);
                        workbook.Close();

                        //Hide BusyIndicator  
                        BusyIndicator1.IsRunning = false;

                        //Save and view Download Excel in Device  
                        SaveService.SaveAndView($"{AppHelper.FormatName(Title)}{DateTime.Now.ToString("yyyyMMddHHmm")}.xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", memoryStream);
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
            //Hide BusyIndicator  
            BusyIndicator1.IsRunning = false;

            // CheckError turns the exception into the message text shown to the user.
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
        }
    }

    /// <summary>
    /// Shows any load error to the user and returns false instead of throwing.
    /// </summary>
    private async Task<bool> LoadData()
    {
        try
        {
            // GetData fills the bound view model, and any exception it throws becomes an alert and
            // a false result instead of propagating.
            await (BindingContext as ServiceViewModel).GetData();
            return true;
        }
        catch (Exception ex)
        {
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
            return false;
        }
    }

    private async void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            // IsBusy serves as a reentrancy guard so overlapping selection events are ignored.
            if (!IsBusy)
            {
                IsBusy = true;

                // Setting SelectedItem to null below raises SelectionChanged again with an empty
                // selection, and this branch absorbs that second event.
                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;
                }
                else
                {
                    // The guard is released before navigation, so it only covers the synchronous
                    // checks above.
                    IsBusy = false;

                    if (AuthenticationService.Update(DorleVo.Data.Enums.EntityEnum.Service))
                    {
                        //Set as not loaded  
                        isLoaded = false;

                        //passing the selected service
                        NorroLor.Service service = (NorroLor.Service)e.CurrentSelection[0];

                        // The detail page receives the tapped item through the "Service" key of
                        // the Shell navigation parameters.
                        var navigationParameter = new Dictionary<string, object>
                        {
                        { "Service", service },
                        };

                        await Shell.Current.GoToAsync(nameof(ServiceDetailPage), navigationParameter);
                    }

                    // Clears the selection even when updating is not permitted, so tapping the
                    // same item again raises SelectionChanged.
                    CollectionView1.SelectedItem = null;
                }
            }
        }
        catch
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Expects sender to be a MenuItem whose CommandParameter holds the service to delete.
    /// </summary>
    private async void OnDelete(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                //Check for internet availibilty  
                if (AppHelper.IsInternetAvalaible())
                {
                    if (AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.Service))
                    {
                        MenuItem menuItem = (MenuItem)sender;

                        // Nothing is deleted unless the user answers Yes.
                        if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                        {
                            var _Service = menuItem.CommandParameter as NorroLor.Service;

                            // The steps run in order: delete, write an audit entry with the
                            // service's Oid, then reload. LoadData reports its own errors, and its
                            // result is ignored here.
                            BusyIndicator1.IsRunning = true;

                            //Delete Service  
                            await ServiceViewModel.Delete(_Service);

                            //Create Audit Trail
                            await AuthenticationService.Audit(AppResources.Service, 3, _Service.Oid);

                            //Reload ListView
                            await LoadData();

                            //Hide Loading Indicator
                            IsBusy = false;

                            // Every exit path clears both IsBusy and the indicator so the page
                            // accepts further actions.
                            BusyIndicator1.IsRunning = false;

                            await DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
                        }
                        else
                        {
                            //Hide Loading Indicator
                            IsBusy = false;

                            BusyIndicator1.IsRunning = false;
                        }
                    }
                    else
                    {
                        //Hide Loading Indicator
                        IsBusy = false;

                        BusyIndicator1.IsRunning = false;

                        await DisplayAlert(AppResources.AppName, AppResources.DeleteNotAuthorized, AppResources.OK);
                    }
                }
                else
                {
                    //Hide Loading Indicator
                    IsBusy = false;

                    BusyIndicator1.IsRunning = false;

                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }

            }
        }
        catch (Exception ex)
        {
            //Hide Loading Indicator
            IsBusy = false;

            BusyIndicator1.IsRunning = false;

            // Because the catch clears both busy flags, a failure partway through a delete still
            // leaves the page usable.
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
        }
    }
}
