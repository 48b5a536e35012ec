/*
 * Runs the form-of-payment list page. Its first appearance with a connection loads the bound view
 * model's data, and the page then supports creating and editing through the detail page, deleting
 * a row after a confirmation, and exporting the loaded rows to an Excel file. The isLoaded flag
 * suppresses refetching until an add, an edit or a failed load clears it, and isLoading stops two
 * loads from overlapping. AuthenticationService rights for the FormOfPayment entity gate each
 * action, and exceptions are reported through AppHelper.CheckError messages.
 */
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models.Report;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.XlsIO;

namespace Dorrimex.Maui.Views.FormOfPayment;

public partial class FormOfPaymentPage : ContentPage
{
    /// <summary>
    /// Becomes true only after LoadData succeeds, and add and edit reset it so the list is fetched
    /// again on return.
    /// </summary>
    bool isLoaded;
    /// <summary>
    /// Prevents a second fetch from starting while OnAppearing is still awaiting the first.
    /// </summary>
    bool isLoading;

    public FormOfPaymentPage()
    {
        InitializeComponent();

        RegisterRoutes();
    }

    private void RegisterRoutes()
    {
        // Lets Shell navigate to the detail page by its type name.
        Routing.RegisterRoute(nameof(FormOfPaymentDetailPage), typeof(FormOfPaymentDetailPage));
    }

    protected async override void OnAppearing()
    {
        try
        {
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                // Remains false offline or on a failed load, so the next appearance retries the
                // fetch.
                bool loaded = false;

                base.OnAppearing();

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
            // Resetting both flags after an error keeps the page from being stuck in a loading or
            // loaded state.
            isLoaded = isLoading = false;
        }
    }

    private async void ImageButtonAdd_Clicked(object sender, EventArgs e)
    {
        if (AuthenticationService.Create(DorleVo.Data.Enums.EntityEnum.FormOfPayment))
        {
            // Clears the loaded flag so the list is fetched again when the detail page returns
            // here.
            isLoaded = false;

            await Shell.Current.GoToAsync(nameof(FormOfPaymentDetailPage));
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
            if (AuthenticationService.Export(DorleVo.Data.Enums.EntityEnum.FormOfPayment))
            {
                // Maps the view model's already-loaded payment forms to report rows, and null or
                // empty output leads to the no-data alert.
                List<ReportFormOfPayment> formOfPaymentModels = ReportService.ConvertFormOfPaymentData((BindingContext as FormOfPaymentViewModel).FormOfPayments);

                if (formOfPaymentModels != null && formOfPaymentModels.Count > 0)
                {
                    using (ExcelEngine excelEngine = new ExcelEngine())
                    {
                        BusyIndicator1.IsRunning = true;

                        excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2016;

                        IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);
                        // Imports the rows at cell A1 of the only sheet, with true adding column
                        // headers as the first row.
                        workbook.Worksheets[0].ImportData(formOfPaymentModels, 1, 1, true);

                        var stream = new MemoryStream();
                        workbook.SaveAs(stream);
                        workbook.Close();

                        BusyIndicator1.IsRunning = false;

                        // The name is the formatted title followed by a minute-precision stamp, so
                        // a second export within the same minute overwrites the first in the cache
                        // folder. SaveAndView copies the bytes synchronously before the using
                        // block disposes the engine.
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

            // CheckError turns any failure from conversion, workbook creation or saving into the
            // alert text.
            string message = await AppHelper.CheckError(ex);

            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    /// <summary>
    /// Fetches through the view model and turns an exception into an error alert and a false
    /// result, which OnAppearing uses to keep isLoaded unset.
    /// </summary>
    private async Task<bool> LoadData()
    {
        try
        {
            await (BindingContext as FormOfPaymentViewModel).GetData();

            return true;
        }
        catch (Exception ex)
        {
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
            return false;
        }
    }

    /// <summary>
    /// When update rights exist, it sends the tapped payment form to the detail page for editing,
    /// and it always clears the selection afterwards so the row can be chosen again.
    /// </summary>
    private async void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                // Clearing SelectedItem below re-raises this event with an empty selection, and
                // this check returns early for it.
                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;

                    return;
                }

                IsBusy = false;

                if (AuthenticationService.Update(DorleVo.Data.Enums.EntityEnum.FormOfPayment))
                {
                    isLoaded = false;

                    NorroLor.FormOfPayment item = (NorroLor.FormOfPayment)e.CurrentSelection[0];

                    // Shell passes the selected payment form to the detail page under this key.
                    Dictionary<string, object> parameter = new Dictionary<string, object>
                    {
                        { "FormOfPayment", item }
                    };

                    await Shell.Current.GoToAsync(nameof(FormOfPaymentDetailPage), parameter);
                }

                (sender as CollectionView).SelectedItem = null;
            }
        }
        catch
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Deletes the payment form tied to the menu item once connectivity, delete permission and a
    /// yes/no prompt have all passed, in that order. IsBusy stops repeated taps from starting
    /// parallel deletes, and each outcome, including the catch, resets it along with the indicator.
    /// </summary>
    private async void OnDelete(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    if (AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.FormOfPayment))
                    {
                        MenuItem menuItem = (MenuItem)sender;

                        bool answer = await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No);

                        if (answer)
                        {
                            // The CommandParameter of the menu item holds the row it was raised
                            // for.
                            NorroLor.FormOfPayment item = menuItem.CommandParameter as NorroLor.FormOfPayment;

                            BusyIndicator1.IsRunning = true;

                            await FormOfPaymentViewModel.Delete(item);

                            // Audits the removal for this entity type using the item's Oid.
                            await AuthenticationService.Audit(AppResources.FormOfPayment, 3, item.Oid, "");

                            // Refetches so the list reflects the deletion before the success
                            // message.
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
