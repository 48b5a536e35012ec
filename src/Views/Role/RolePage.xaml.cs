/*
 * Shows the roles held by the RoleViewModel set as BindingContext, and handles add, edit, delete
 * and spreadsheet export for them. The first appearance loads data through LoadData, and the
 * isLoading and isLoaded flags stop later appearances from reloading. The add and edit handlers
 * clear isLoaded before navigating to RoleDetailPage, so returning to this page fetches fresh
 * data. Each of the four actions first asks AuthenticationService whether the role entity permits
 * it, and loading and deleting also require a network connection.
 */
using NorroLor;
using Syncfusion.XlsIO;
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.Models.Report;
using Dorrimex.Maui.Views.Role;
using DorleVo.Data.Enums;

namespace Dorrimex.Maui.Views.Role;

public partial class RolePage : ContentPage
{
    /// <summary>
    /// Set once a load succeeds and cleared before navigating to the detail page, so the next
    /// OnAppearing reloads.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// Stops a second load from starting while one is still awaiting, for example if the page
    /// appears again during the fetch.
    /// </summary>
    private bool isLoading;

    public RolePage()
    {
        InitializeComponent();

        RegisterRoutes();
    }

    private void RegisterRoutes()
    {
        // Registers the detail page as a Shell route so GoToAsync can reach it by its type name.
        Routing.RegisterRoute(nameof(RoleDetailPage), typeof(RoleDetailPage));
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

                    // LoadData returns false on failure, so a failed fetch leaves isLoaded false
                    // and the next appearance tries again.
                    isLoaded = await LoadData();

                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }

                isLoading = false;
            }
        }
        catch
        {
            // Clearing both flags lets the next appearance try again after an unexpected
            // exception.
            isLoaded = false;
            isLoading = false;
        }

    }

    private async void ImageButtonAdd_Clicked(object sender, EventArgs e)
    {
        if (AuthenticationService.Create(EntityEnum.Role))
        {
            // Forces a reload when this page reappears after the detail page, so a newly created
            // role shows in the list.
            isLoaded = false;
            await Shell.Current.GoToAsync(nameof(RoleDetailPage));
        }
        else
        {
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.AppName, AppResources.CreateNotAuthorized, AppResources.OK);
        }
    }




    private async void ToolbarItemExport_Clicked(object? sender, EventArgs e)
    {
        try
        {
            if (AuthenticationService.Export(EntityEnum.Role))
            {
                // Converts the bound roles into report rows; a null or empty result skips the
                // workbook and shows the no-data message instead.
                var data = ReportService.ConvertRoleData((BindingContext as RoleViewModel).Roles);
                if (data != null && data.Count > 0)
                {
                    using (ExcelEngine excelEngine = new ExcelEngine())
                    {
                        BusyIndicator1.IsRunning = true;
                        excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2013;
                        IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);
                        IWorksheet worksheeet = workbook.Worksheets[0];

                        // Writes the rows from row 1, column 1, and the final true adds a header
                        // row taken from the row type's properties.
                        worksheeet.ImportData(data, 1, 1, true);

                        MemoryStream stream = new MemoryStream();
                        workbook.SaveAs(stream);
                        workbook.Close();
                        BusyIndicator1.IsRunning = false;

                        // The file name is the formatted page title followed by year, month, day,
                        // hour and minute digits and .xlsx, sent with the OpenXML spreadsheet MIME
                        // type.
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
            string msg1 = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, msg1, AppResources.OK);
        }
    }





    /// <summary>
    /// Returns true on success and false after showing the error, so callers decide whether to mark
    /// the page as loaded.
    /// </summary>
    private async Task<bool> LoadData()
    {
        try
        {
            await (BindingContext as RoleViewModel).GetData();

            return true;
        }
        catch (Exception ex)
        {
            // The error is shown; callers get false and the bound list keeps its previous
            // contents.
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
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

                // Resetting SelectedItem below raises this handler again with an empty selection,
                // and that call returns here without navigating.
                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;
                    return;
                }

                IsBusy = false;

                if (AuthenticationService.Update(EntityEnum.Role))
                {
                    // Makes the list reload on return, so changes made in the detail page appear.
                    isLoaded = false;

                    var item = (NorroLor.Role)e.CurrentSelection[0];

                    // The selected role travels to the detail page as a Shell navigation parameter
                    // under the key Role.
                    var param = new Dictionary<string, object>()
                    {
                        { "Role", item! }
                    };

                    await Shell.Current.GoToAsync(nameof(RoleDetailPage), param);
                }

                // Clearing the selection lets the same role be tapped again, and it happens
                // whether or not the update was allowed.
                CollectionView1.SelectedItem = null;
            }
        }
        catch
        {
            IsBusy = false;
        }
    }

    private async void OnDelete(object? sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                // Guards against overlapping deletes, and each branch below resets it.
                IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    if (AuthenticationService.Delete(EntityEnum.Role))
                    {
                        // Deletion is refused when one role or fewer is left, or when the list is
                        // null, so this handler never removes the last role.
                        if ((BindingContext as RoleViewModel).Roles?.Count > 1)
                        {
                            MenuItem menuItem = (MenuItem)sender;

                            if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                            {
                                // The role to delete comes from the menu item's CommandParameter,
                                // not from the current selection.
                                NorroLor.Role item = menuItem.CommandParameter as NorroLor.Role;
                                
                                BusyIndicator1.IsRunning = true;

                                await RoleViewModel.Delete(item);

                                // Runs only after the delete completes; an exception in either
                                // call skips the reload and goes to the catch block.
                                await AuthenticationService.Audit(AppResources.Role, 3, item.Oid, "");

                                // The result is ignored because LoadData already shows its own
                                // error, and the success message is still shown afterwards.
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

                            await DisplayAlert(AppResources.AppName, AppResources.RemoveAll, AppResources.OK);
                        }

                    }
                    else
                    {
                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;
                        await this.DisplayAlert(AppResources.AppName, AppResources.DeleteNotAuthorized, AppResources.OK);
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
            string msg = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, msg, AppResources.OK);
        }
    }
}
