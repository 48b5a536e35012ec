/*
 * Lists cities through a CityViewModel bound as the page's BindingContext, loads them once per
 * page lifetime, and opens CityDetailPage by Shell route to create or edit a city. Each action
 * first checks a Boolean from AuthenticationService for the City entity and shows a not-authorized
 * alert when it is false. The isLoaded and isLoading flags decide whether OnAppearing fetches
 * data. Handlers that navigate to the detail page clear isLoaded so the list is fetched again when
 * the page reappears. The same page can also export the current list to an Excel file and delete a
 * city after a confirmation prompt.
 */
using NorroLor;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models.Report;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.XlsIO;

namespace Dorrimex.Maui.Views.City;

public partial class CityPage : ContentPage
{
    /// <summary>
    /// True only after a load in OnAppearing succeeds; while it stays true, later appearances skip
    /// fetching.
    /// </summary>
    bool isLoaded;
    /// <summary>
    /// Set while OnAppearing is awaiting the load, so a second appearance during that await does
    /// not start another fetch.
    /// </summary>
    bool isLoading;

    public CityPage()
    {
        InitializeComponent();

        RegisterRoutes();
    }

    private void RegisterRoutes()
    {
        // The route name registered here is the string used in the GoToAsync calls further down.
        Routing.RegisterRoute("CityDetailPage", typeof(CityDetailPage));
    }

    protected async override void OnAppearing()
    {
        try
        {
            if (!isLoading && !isLoaded)
            {
                isLoading = true;

                // Stays false when there is no internet, so isLoaded stays false and the next
                // appearance checks again.
                bool loaded = false;

                base.OnAppearing();

                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;

                    // LoadData swallows its own exceptions and returns false, so a failed fetch
                    // leaves the page unloaded and the next appearance tries again.
                    loaded = await LoadData();

                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;

                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }

                isLoading = false;
                isLoaded = loaded;
            }
        }
        catch
        {
            // Clearing both flags after any exception lets the next appearance retry from the
            // start.
            isLoaded = isLoading = false;
        }
    }

    private async void ImageButtonAdd_Clicked(object sender, EventArgs e)
    {
        if (AuthenticationService.Create(DorleVo.Data.Enums.EntityEnum.City))
        {
            // Forces a reload when this page shows again after the detail page closes.
            isLoaded = false;

            await Shell.Current.GoToAsync("CityDetailPage");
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
            if (AuthenticationService.Export(DorleVo.Data.Enums.EntityEnum.City))
            {
                // If BindingContext is not a CityViewModel, the as-cast yields null and the
                // resulting exception is handled by the catch block below.
                List<ReportCity> cityModels = ReportService.ConvertCityData((BindingContext as CityViewModel).Cities);

                if (cityModels != null && cityModels.Count > 0)
                {
                    using (ExcelEngine excelEngine = new ExcelEngine())
                    {
                        BusyIndicator1.IsRunning = true;

                        excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2016;

                        IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);
                        // The rows are written from row 1, column 1, and true makes the first row
                        // a header row.
                        workbook.Worksheets[0].ImportData(cityModels, 1, 1, true);

                        var stream = new MemoryStream();
                        // The workbook is written into the memory stream and closed before the
                        // stream is passed to SaveService.
                        workbook.SaveAs(stream);
                        workbook.Close();

                        BusyIndicator1.IsRunning = false;

                        // The file name is the formatted page title plus a stamp in yyyyMMddHHmm
                        // form, so two exports within the same minute get the same name.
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

            string message = await AppHelper.CheckError(ex);

            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    /// <summary>
    /// Returns true once GetData completes and false on any exception, leaving callers to decide
    /// what a failed load means.
    /// </summary>
    private async Task<bool> LoadData()
    {
        try
        {
            await (BindingContext as CityViewModel).GetData();

            return true;
        }
        catch
        {
            return false;
        }
    }

    private async void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                // Clearing SelectedItem at the end of this handler raises SelectionChanged again
                // with an empty selection, and this check returns early for that case.
                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;

                    return;
                }

                IsBusy = false;

                // Without update permission nothing opens, but the selection is still cleared
                // below.
                if (AuthenticationService.Update(DorleVo.Data.Enums.EntityEnum.City))
                {
                    isLoaded = false;

                    // The city goes to the detail page as a Shell navigation parameter under the
                    // key "City".
                    NorroLor.City item = (NorroLor.City)e.CurrentSelection[0];

                    Dictionary<string, object> parameter = new Dictionary<string, object>
                    {
                        { "City", item }
                    };

                    await Shell.Current.GoToAsync("CityDetailPage", parameter);
                }

                (sender as CollectionView).SelectedItem = null;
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
                    if (AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.City))
                    {
                        // The city to delete comes from the menu item's CommandParameter.
                        MenuItem menuItem = (MenuItem)sender;

                        bool answer = await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No);

                        // Choosing No only resets the busy state and deletes nothing.
                        if (answer)
                        {
                            NorroLor.City item = menuItem.CommandParameter as NorroLor.City;

                            BusyIndicator1.IsRunning = true;

                            await CityViewModel.Delete(item);

                            // After the delete, an audit entry is written using the city's Oid,
                            // before the list is reloaded.
                            await AuthenticationService.Audit(AppResources.City, 3, item.Oid, "");

                            // This refreshes the list. Its result is ignored, so the success alert
                            // appears even if the reload fails.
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
            // Both busy states are reset here so the page can accept another action after an
            // error.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;

            string message = await AppHelper.CheckError(ex);

            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }
}
