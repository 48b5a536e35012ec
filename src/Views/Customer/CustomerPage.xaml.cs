/*
 * Shows the customer list held by a CustomerViewModel binding context and lets the user add, edit,
 * delete and export customers to an Excel file. The list is fetched on the first appearance. The
 * isLoaded and isLoading flags decide whether an appearance fetches again. Add and edit clear
 * isLoaded before going to CustomerDetailPage, so the list is reloaded on return. Each action
 * first asks AuthenticationService for the customer permission and otherwise shows an alert.
 * Selection and delete use the page's IsBusy flag to ignore repeated taps.
 */
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Syncfusion.XlsIO;

namespace Dorrimex.Maui.Views.Customer;

public partial class CustomerPage : ContentPage
{
    /// <summary>
    /// True only after a successful LoadData. Navigating to the detail page clears it so that the
    /// next OnAppearing fetches again.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// Set while a load is awaiting, so a second OnAppearing in that time does not start another
    /// fetch.
    /// </summary>
    private bool isLoading;

    public CustomerPage()
    {
        InitializeComponent();
        RegisterRoutes();
    }
    
    private void RegisterRoutes()
    {
        // Lets GoToAsync(nameof(CustomerDetailPage)) resolve to the detail page type.
        Routing.RegisterRoute(nameof(CustomerDetailPage), typeof(CustomerDetailPage));
    }
    
    /// <summary>
    /// As an async void override, any exception is caught below and both flags are reset, so the
    /// next appearance retries the load.
    /// </summary>
    protected override async void OnAppearing()
    {
        try
        {
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                bool loaded = false;
                base.OnAppearing();

                // Without a connection, or when the fetch fails, the page stays unloaded, so the
                // next appearance tries again.
                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;
                    // LoadData shows its own errors and returns false.
                    loaded = await LoadData();
                    
                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
                
                isLoading = false;
                // loaded stays false when offline or when LoadData fails.
                isLoaded = loaded;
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
        if(AuthenticationService.Create(EntityEnum.Customer))
        {
            // Forces a refetch when this page reappears after the new customer is created.
            isLoaded = false;
            
            await Shell.Current.GoToAsync(nameof(CustomerDetailPage));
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
            if (AuthenticationService.Export(EntityEnum.Customer))
            {
                // The export works from the view model's current Customers collection, converted
                // by ReportService. A null or empty result leads to the NoDataExport alert.
                var list = ReportService.ConvertCustomerData((BindingContext as ViewModels.CustomerViewModel).Customers);
                
                if(list != null && list.Count > 0)
                {
                    using(ExcelEngine excelEngine = new ExcelEngine())
                    {
                        BusyIndicator1.IsRunning = true;
                        
                        excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2016;

                        var workbook = excelEngine.Excel.Workbooks.Create(1);

                        // Writes the list starting at cell A1. The true argument makes Syncfusion
                        // put a header row above the data.
                        workbook.Worksheets[0].ImportData(list, 1, 1, true);

                        var stream = new MemoryStream();
                        
                        // The workbook is written to memory and the stream is handed to
                        // SaveService, which stores and opens the file.
                        workbook.SaveAs(stream);

                        workbook.Close();

                        BusyIndicator1.IsRunning = false;
                        
                        // The file name is FormatName's result for the page title followed by a
                        // twelve-digit year, month, day, hour and minute stamp, with the .xlsx
                        // extension and the Open XML spreadsheet MIME type.
                        SaveService.SaveAndView($"{Dorrimex.Maui.Helpers.AppHelper.FormatName(Title)}{DateTime.Now.ToString("yyyyMMddHHmm")}.xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", stream);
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
            
            // CheckError turns the exception into the text shown in the error alert.
            var result = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, result, AppResources.OK);
        }
    }

    /// <summary>
    /// Returns true when the view model's GetData completes. Every exception is caught here,
    /// including a BindingContext that is not a CustomerViewModel, and it is shown in an alert
    /// before false is returned.
    /// </summary>
    private async Task<bool> LoadData()
    {
        try
        {
            await (BindingContext as ViewModels.CustomerViewModel).GetData();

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
            // A tap that arrives while a selection or delete is still running is ignored.
            if(!IsBusy)
            {
                IsBusy = true;
                
                // Clearing SelectedItem at the end raises this event again with an empty
                // selection, which ends in the else branch.
                if (e.CurrentSelection.Any())
                {
                    IsBusy = false;
                    
                    if(AuthenticationService.Update(EntityEnum.Customer))
                    {
                        isLoaded = false;
                        
                        // Only the first selected item is used. It is passed under the key
                        // "Customer", since nameof yields just that name.
                        var item = (NorroLor.Customer)e.CurrentSelection[0];

                        var navigationParameter = new Dictionary<string, object>
                        {
                            [nameof(Customer)] = item
                        };

                        await Shell.Current.GoToAsync(nameof(CustomerDetailPage), navigationParameter);
                    }

                    // Clearing the selection lets the same row be tapped again. This also happens
                    // when the update permission is refused, in which case nothing else runs.
                    CollectionView1.SelectedItem = null;
                }
                else
                {
                    IsBusy = false;
                }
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
            if(!IsBusy)
            {
                IsBusy = true;
                
                if (AppHelper.IsInternetAvalaible())
                {
                    if(AuthenticationService.Delete(EntityEnum.Customer))
                    {
                        // The row's context MenuItem carries the customer in its CommandParameter.
                        var menuItem = (MenuItem)sender;
                        var result = await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No);

                        if(result)
                        {
                            var item = menuItem.CommandParameter as NorroLor.Customer;
                            
                            BusyIndicator1.IsRunning = true;
                            
                            await ViewModels.CustomerViewModel.Delete(item);

                            // Runs only if Delete completed without throwing, and passes the
                            // deleted item's Oid.
                            await AuthenticationService.Audit(AppResources.Customer, 3, item.Oid, "");
                            
                            // Refetches the list so the removed row disappears. LoadData reports
                            // its own failure, and the success alert below still appears.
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
            // Exceptions from the dialog, delete, audit or reload land here. Both busy markers are
            // reset so the page accepts input again.
            IsBusy = false;
            
            BusyIndicator1.IsRunning = false;
            
            var result = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, result, AppResources.OK);
        }
    }
}
