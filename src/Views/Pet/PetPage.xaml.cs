/*
 * Shows the pet list, loads it once through the page's PetViewModel and offers create, Excel
 * export, edit on selection and swipe delete. The isLoaded and isLoading flags decide whether
 * OnAppearing fetches data. The create and edit handlers clear isLoaded before going to
 * PetDetailPage, so the list reloads when the page appears again. The selection and delete
 * handlers use IsBusy so only one of them runs at a time, and BusyIndicator1 shows the progress of
 * loads, exports and deletes.
 */
using NorroLor;
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models.Report;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using System.Collections.Generic;

namespace Dorrimex.Maui.Views.Pet;

public partial class PetPage : ContentPage
{
    #region Private fields
    /// <summary>
    /// Becomes true only after an appearance whose load did not fail; handlers set it back to false
    /// to force a reload on the next appearance.
    /// </summary>
    private bool isLoaded = false;
    /// <summary>
    /// Keeps a second OnAppearing from starting its own load while an earlier one is still
    /// awaiting.
    /// </summary>
    private bool isLoading = false;
    #endregion

    #region Constructor
    /// <summary>
    /// Pet Page
    /// </summary>
    public PetPage()
    {
        InitializeComponent();
    }
	#endregion

    #region OnAppearing
    /// <summary>
    /// Call to get data
    /// </summary>
    protected override async void OnAppearing()
    {
        try
        {
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                // Starts true so the no-internet path still marks the page as loaded; it stays
                // loaded until a handler clears isLoaded.
                bool loaded = true;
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
                // LoadData returns false on error, which leaves isLoaded false so the next
                // appearance tries again.
                isLoaded = loaded;
            }
        }
        catch
        {
            // Any exception resets both flags, so the next appearance runs the whole load again.
            isLoaded = false;
            isLoading = false;
        }
    }
    #endregion

    #region Event Handler
    /// <summary>
    /// Create
    /// </summary>
    async void ImageButtonAdd_Clicked(object sender, EventArgs e)
    {
        if (AuthenticationService.Create(DorleVo.Data.Enums.EntityEnum.PetEntity))
        {
            // Cleared before navigating so the new pet shows up when this page reappears.
            isLoaded = false;
            await Shell.Current.GoToAsync("PetDetailPage");
        }
        else
        {
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.AppName, AppResources.CreateNotAuthorized, AppResources.OK);
        }
    }

    /// <summary>
    /// Export to excel
    /// </summary>
    private async void ToolbarItemExport_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (AuthenticationService.Export(EntityEnum.PetEntity))
            {
                // Rows come from the pets the view model currently holds, so the export matches
                // the loaded list, not fresh server data.
                List<ReportPet> items = ReportService.ConvertPetData((BindingContext as PetViewModel).Pets);
                if (items != null && items.Count > 0)
                {
                    using (Syncfusion.XlsIO.ExcelEngine excelEngine = new Syncfusion.XlsIO.ExcelEngine())
                    {
                        BusyIndicator1.IsRunning = true;
                        excelEngine.Excel.DefaultVersion = Syncfusion.XlsIO.ExcelVersion.Excel2016;
                        Syncfusion.XlsIO.IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);
                        // Writes the rows from the first cell of the only sheet, and the true
                        // argument adds a header row of field names.
                        workbook.Worksheets[0].ImportData(items, 1, 1, true);
                        MemoryStream stream = new MemoryStream();
                        // The workbook is saved into memory, and that stream is handed to
                        // SaveService to write and open.
                        workbook.SaveAs(stream);
                        workbook.Close();
                        BusyIndicator1.IsRunning = false;
                        // The file name is the formatted page title followed by the current time
                        // to the minute (yyyyMMddHHmm), so exports made in different minutes get
                        // different names.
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
            // Stops the indicator, which may still be running if the error happened during the
            // workbook steps.
            BusyIndicator1.IsRunning = false;
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }
    #endregion

    #region LoadData
    /// <summary>
    /// Get data
    /// </summary>
    async Task<bool> LoadData()
    {
        try
        {
            // Exceptions from GetData are shown to the user and turned into false, so OnAppearing
            // leaves the page unloaded and the next appearance tries again.
            await (BindingContext as PetViewModel).GetData();
            return true;
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
            return false;
        }
    }
    #endregion

    #region Collection View
    /// <summary>
    /// When items in collectionview selection has changed
    /// </summary>
    async void CollectionView_SelectionChanged(System.Object sender, Microsoft.Maui.Controls.SelectionChangedEventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                // The flag is cleared on every path below and in the catch, so a failed navigation
                // never leaves selection blocked.
                IsBusy = true;
                // Setting SelectedItem to null further down raises this event again with an empty
                // selection, and this check ends that second call.
                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;
                    return;
                }
                IsBusy = false;
                // Without update rights nothing opens, but the selection is still cleared below.
                if (AuthenticationService.Update(DorleVo.Data.Enums.EntityEnum.PetEntity))
                {
                    isLoaded = false;
                    // The selected item is passed under the "Pet" key so PetDetailPage opens with
                    // that pet.
                    NorroLor.Pet pet = (NorroLor.Pet)e.CurrentSelection[0];
                    var navigationParameter = new Dictionary<string, object>
                        {
                            { "Pet", pet }
                        };
                    await Shell.Current.GoToAsync("PetDetailPage", navigationParameter);
                }
                // Clearing the selection lets the user tap the same pet again and fire the event
                // once more.
                CollectionView1.SelectedItem = null;
            }
        }
        catch
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// On Swipe Item - Delete
    /// </summary>
    async void OnDelete(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                // IsBusy stays set through the confirmation, delete, audit and reload, and each
                // branch clears it itself.
                IsBusy = true;
                if (AppHelper.IsInternetAvalaible())
                {
                    if (AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.PetEntity))
                    {
                        MenuItem item = (MenuItem)sender;
                        if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                        {
                            // The swipe item's CommandParameter holds the pet whose row was
                            // swiped.
                            NorroLor.Pet o = item.CommandParameter as NorroLor.Pet;
                            BusyIndicator1.IsRunning = true;
                            await PetViewModel.Delete(o);
                            // Records an audit entry with the pet's Oid, and only after the delete
                            // call has returned without throwing.
                            await AuthenticationService.Audit(AppResources.Pet, 3, o.Oid, "");
                            // Reloads the list so the deleted pet disappears; LoadData shows its
                            // own error alert and does not throw.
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
            // Clears both busy states so later deletes and selections are not blocked after a
            // failure.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }
    #endregion
}
