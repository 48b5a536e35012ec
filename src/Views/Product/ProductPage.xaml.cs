/*
 * Lists products, opens a detail page for adding or editing one, exports the list to an Excel
 * file, and deletes a product on confirmation. Data comes from the ProductViewModel set as
 * BindingContext. The isLoaded and isLoading fields make OnAppearing fetch once until a fetch
 * fails or a navigation to the detail page clears isLoaded, so the list refreshes on return. The
 * page's IsBusy property keeps the selection and delete handlers from overlapping.
 */
using Dorrimex.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models.Report;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.XlsIO;
using NorroLor;
using DorleVo.Data.Enums;

namespace Dorrimex.Maui.Views.Product;

public partial class ProductPage : ContentPage
{
    /// <summary>
    /// True only after a successful LoadData. Clearing it before navigating away makes the next
    /// OnAppearing fetch the list again.
    /// </summary>
    bool isLoaded = false;
    /// <summary>
    /// Set while a load is in progress, so an OnAppearing that fires during the await does not
    /// start a second fetch.
    /// </summary>
    bool isLoading = false;

    public ProductPage()
    {
        InitializeComponent();

        RegisterRoutes();
    }

    void RegisterRoutes()
    {
        // Without this registration, the GoToAsync calls using nameof(ProductDetailPage) would not
        // resolve.
        Routing.RegisterRoute(nameof(ProductDetailPage), typeof(ProductDetailPage));
    }

    protected override async void OnAppearing()
    {
        try
        {

            // base.OnAppearing runs only when this guard passes, not on every appearance.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                bool loaded = false;

                base.OnAppearing();

                // With no connection, loaded stays false, so the next appearance tries again.
                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;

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
            // Resetting both flags on failure lets the next appearance retry the load.
            isLoaded = false;
            isLoading = false;
        }
    }

    async void ImageButtonAdd_Clicked(object sender, EventArgs e)
    {
        if (AuthenticationService.Create(EntityEnum.Product))
        {
            // Cleared so that the list reloads when the user returns from creating a product.
            isLoaded = false;
            await Shell.Current.GoToAsync(nameof(ProductDetailPage));
        }
        else
        {
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.AppName, AppResources.CreateNotAuthorized, AppResources.OK);
        }
    }

    async void ToolbarItemExport_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (AuthenticationService.Export(EntityEnum.Product))
            {
                // The cast assumes BindingContext is a ProductViewModel. The current Products are
                // converted into rows for the sheet, and a null or empty result is reported as
                // nothing to export.
                var data = ReportService.ConvertProductData((BindingContext as ProductViewModel).Products);

                if (data != null && data.Count > 0)
                {
                    using (ExcelEngine excelEngine = new ExcelEngine())
                    {

                        BusyIndicator1.IsRunning = true;

                        excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2016;

                        IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);

                        var worksheet = workbook.Worksheets[0];
                        // The true argument writes field names as a header row above the data,
                        // starting at row 1, column 1.
                        worksheet.ImportData(data, 1, 1, true);

                        // The stream is not disposed here; it is passed on to SaveService together
                        // with the file name and the xlsx MIME type.
                        MemoryStream stream = new MemoryStream();
                        workbook.SaveAs(stream);
                        workbook.Close();

                        BusyIndicator1.IsRunning = false;

                        // The file name joins the formatted page title with the current time at
                        // minute precision, so exports made in different minutes get different
                        // names.
                        SaveService.SaveAndView($"{AppHelper.FormatName(Title)}{DateTime.Now:yyyyMMddHHmm}.xlsx",
                            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", stream);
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
    /// Errors from GetData are shown to the user and reported as false.
    /// </summary>
    async Task<bool> LoadData()
    {
        try
        {

            // Any exception from GetData, including a failed cast, is handled below instead of
            // reaching OnAppearing.
            await (BindingContext as ProductViewModel).GetData();

            return true;
        }
        catch (Exception ex)
        {
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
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

                // Setting SelectedItem to null below raises this event again with an empty
                // selection, and that call returns here.
                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;
                    return;
                }

                IsBusy = false;


                if (AuthenticationService.Update(EntityEnum.Product))
                {
                    // Cleared so that edits made on the detail page show up on return.
                    isLoaded = false;
                    var product = (NorroLor.Product)e.CurrentSelection[0];

                    // The product is passed under the key nameof(NorroLor.Product), and the detail
                    // page reads it by that key.
                    Dictionary<string, object> parameters = new Dictionary<string, object>()
                    {
                        { nameof(NorroLor.Product), product },
                    };

                    await Shell.Current.GoToAsync(nameof(ProductDetailPage), parameters);
                }

                // Clearing the selection lets the same product be tapped again. Unauthorized taps
                // also reach this line, so nothing stays highlighted.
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
                    if (AuthenticationService.Delete(EntityEnum.Product))
                    {
                        // The sender must be a MenuItem whose CommandParameter holds the product.
                        // Otherwise the cast throws and the error is shown.
                        MenuItem menuItem = (MenuItem)sender;

                        if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                        {
                            var item = menuItem.CommandParameter as NorroLor.Product;

                            BusyIndicator1.IsRunning = true;

                            await ProductViewModel.Delete(item);

                            // The audit entry is written only after Delete completes without
                            // throwing. It identifies the product by its Oid.
                            await AuthenticationService.Audit(AppResources.Product, 3, item.Oid, "");

                            // LoadData shows its own errors, and its result is ignored, so the
                            // success message still appears if the refresh fails.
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
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }
}
