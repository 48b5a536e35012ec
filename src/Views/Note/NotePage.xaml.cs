/*
 * Code-behind for a page that lists notes, exports them to Excel and opens or deletes individual
 * notes. On the first appearance, and again after any path that clears isLoaded, OnAppearing
 * fetches notes through the NoteViewModel in BindingContext if a connection is available. The add
 * button and item selection both navigate to NoteDetailPage, with selection passing the chosen
 * note as a navigation parameter. Export turns the view model's Notes into an xlsx stream and
 * hands it to SaveService. Delete asks for confirmation, deletes, writes an audit entry and
 * reloads, while IsBusy blocks overlapping selection and delete handlers.
 */
using NorroLor;
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models.Report;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.XlsIO;

namespace Dorrimex.Maui.Views.Note;

public partial class NotePage : ContentPage
{
    /// <summary>
    /// True only after a fetch succeeds; navigation to the detail page clears it so the list is
    /// fetched again when the page reappears.
    /// </summary>
    bool isLoaded;
    /// <summary>
    /// Set for the duration of a fetch so a second OnAppearing cannot start another fetch while one
    /// is still awaiting.
    /// </summary>
    bool isLoading;

    public NotePage()
    {
        InitializeComponent();

        RegisterRoutes();
    }

    #region Methods

    private void RegisterRoutes()
    {
        Routing.RegisterRoute(nameof(NoteDetailPage), typeof(NoteDetailPage));
    }

    #endregion

    #region Overrides

    protected async override void OnAppearing()
    {
        try
        {
            // Loads only when no fetch is running and the last one did not succeed.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                bool loaded = false;

                base.OnAppearing();

                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;

                    // LoadData shows its own errors and returns false, so a failed fetch leaves
                    // the page unloaded.
                    loaded = await LoadData();

                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }

                isLoading = false;

                // An offline start or a failed fetch leaves isLoaded false, so the next appearance
                // tries again.
                isLoaded = loaded;
            }
        }
        catch
        {
            // Clearing both flags after any exception lets the next appearance retry instead of
            // staying stuck as loading.
            isLoaded = false;
            isLoading = false;
        }
    }

    #endregion

    #region Events

    private async void ImageButtonAdd_Clicked(object sender, EventArgs e)
    {
        if (AuthenticationService.Create(EntityEnum.Note))
        {
            // Clearing the flag makes OnAppearing reload the list when navigation returns to this
            // page.
            isLoaded = false;
            await Shell.Current.GoToAsync(nameof(NoteDetailPage));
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
            if (AuthenticationService.Export(EntityEnum.Note))
            {
                var data = ReportService.ConvertNoteData((BindingContext as NoteViewModel).Notes);

                // A null or empty conversion result shows NoDataExport, and no workbook is
                // created.
                if (data != null && data.Count > 0)
                {
                    using (ExcelEngine excelEngine = new ExcelEngine())
                    {
                        BusyIndicator1.IsRunning = true;

                        excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2016;

                        IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);

                        //insert data
                        workbook.Worksheets[0].ImportData(data, 1, 1, true);

                        MemoryStream stream = new MemoryStream();

                        // The workbook is written into the memory stream before it is closed, and
                        // the stream is then handed to SaveService.
                        workbook.SaveAs(stream);
                        workbook.Close();

                        BusyIndicator1.IsRunning = false;

                        // The file name is the formatted page title followed by a 12-digit,
                        // minute-precision local timestamp and the .xlsx extension.
                        SaveService.SaveAndView($"{AppHelper.FormatName(Title)}{DateTime.Now:yyyyMMddHHmm}.xlsx","application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", stream);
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
            string msg = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, msg, AppResources.OK);
        }
    }

    #endregion

    #region Data Methods

    private async Task<bool> LoadData()
    {
        try
        {
            await (BindingContext as NoteViewModel).GetData();

            return true;
        }
        catch (Exception ex)
        {
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
            return false;
        }
    }

    #endregion

    #region Control Events

    private async void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            // IsBusy is shared with OnDelete, so a tap is ignored while a delete is in progress.
            if (!IsBusy)
            {
                IsBusy = true;

                // Setting SelectedItem to null further down raises this event again with an empty
                // selection, which is handled here without navigating.
                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;
                    return;
                }

                IsBusy = false;

                if (AuthenticationService.Update(EntityEnum.Note))
                {
                    isLoaded = false;
                    // The note travels under the key "Note" in the navigation parameters given to
                    // NoteDetailPage.
                    var item = (NorroLor.Note)e.CurrentSelection[0];
                    var values = new Dictionary<string, object>
                    {
                        { "Note", item },
                    };
                    await Shell.Current.GoToAsync(nameof(NoteDetailPage), values);
                }

                // Clearing the selection lets the same note be tapped again. It also runs when
                // AuthenticationService.Update returns false, and in that case no alert is shown.
                CollectionView1.SelectedItem = null;
            }
        }
        catch
        {
            IsBusy = false;
        }
    }

    #endregion

    #region MenuItem Events

    private async void OnDelete(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    if (AuthenticationService.Delete(EntityEnum.Note))
                    {
                        // The note to delete comes from the menu item's CommandParameter.
                        MenuItem menuItem = (MenuItem)sender;

                        bool isDelete = await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No);

                        if (isDelete)
                        {
                            var item = menuItem.CommandParameter as NorroLor.Note;

                            BusyIndicator1.IsRunning = true;
                            // Delete, audit by the note's Oid, then reload, all while IsBusy stays
                            // true so another delete or selection cannot interleave.
                            await NoteViewModel.Delete(item);
                            await AuthenticationService.Audit(AppResources.Note, (short)AuditActionEnum.Delete, item.Oid, "");
                            // The boolean result is not used; LoadData already shows its own error
                            // alert, and the success message still follows.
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
            // Resets the busy state and indicator so the page is usable again after a failure at
            // any step.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string msg = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, msg, AppResources.OK);
        }
    }

    #endregion
}
