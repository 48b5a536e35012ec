/*
 * Lists states through the StateViewModel bound as the page's BindingContext, and lets the user
 * add, edit, delete and export them. OnAppearing loads the data through LoadData, guarded by the
 * isLoading and isLoaded flags. Add and edit clear isLoaded before navigating to StateDetailPage,
 * so the list is fetched again when the user returns. Each action first asks AuthenticationService
 * for permission on the State entity and shows an alert if it is refused. Selection and delete use
 * the page's IsBusy flag to ignore repeat taps, while BusyIndicator1 shows progress during
 * loading, deleting and exporting.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.State;

public partial class StatePage : ContentPage
{
    /// <summary>
    /// True once a load attempt has finished without an exception; add and edit reset it so the
    /// next OnAppearing fetches again.
    /// </summary>
    bool isLoaded = false;
    /// <summary>
    /// Set while a load is running, so an appearance that overlaps it does not start a second
    /// fetch.
    /// </summary>
    bool isLoading = false;

    public StatePage()
    {
        InitializeComponent();

        this.RegisterRoutes();
    }

    /// <summary>
    /// Registers the route name that GoToAsync uses in the add and edit handlers to reach
    /// StateDetailPage.
    /// </summary>
    void RegisterRoutes()
    {
        //Detail Page
        Routing.RegisterRoute("StateDetailPage", typeof(StateDetailPage));
    }

    protected async override void OnAppearing()
    {
        try
        {
            // Both flags must be clear: a load that is still running or already done skips the
            // whole body.
            if (!this.isLoading && !this.isLoaded)
            {
                this.isLoading = true;

                base.OnAppearing();

                if (AppHelper.IsInternetAvalaible())
                {
                    this.BusyIndicator1.IsRunning = true;
                    await LoadData();
                    this.BusyIndicator1.IsRunning = false;
                }
                else
                {
                    this.BusyIndicator1.IsRunning = false;
                    await base.DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }

                this.isLoading = false;
                // Also reached after the offline alert, so later appearances do not retry until
                // add or edit clears the flag.
                this.isLoaded = true;
            }
        }
        catch
        {
            // An exception from LoadData lands here; clearing both flags lets the next appearance
            // try again.
            this.BusyIndicator1.IsRunning = false;
            this.isLoaded = false;
            this.isLoading = false;
        }
    }
    async void ImageButtonAdd_Clicked(System.Object sender, System.EventArgs e)
    {
        if (AuthenticationService.Create(DorleVo.Data.Enums.EntityEnum.State))
        {
            // Cleared so OnAppearing reloads the list when the user comes back from the detail
            // page.
            this.isLoaded = false;
            await Shell.Current.GoToAsync("StateDetailPage");
        }
        else
        {
            this.BusyIndicator1.IsRunning = false;
            await base.DisplayAlert(AppResources.AppName, AppResources.CreateNotAuthorized, AppResources.OK);
        }
    }

    async void ToolbarItemExport_Clicked(System.Object sender, System.EventArgs e)
    {
        try
        {
            if (AuthenticationService.Export(DorleVo.Data.Enums.EntityEnum.State))
            {
                // The rows are built from the view model's States; a null or empty result goes to
                // the no-data alert instead.
                var reportsList = ReportService.ConvertStateData((this.BindingContext as StateViewModel).States);

                if (reportsList != null && reportsList.Count > 0)
                {
                    using (var excelEngine = new Syncfusion.XlsIO.ExcelEngine())
                    {
                        this.BusyIndicator1.IsRunning = true;

                        var application = excelEngine.Excel;

                        application.DefaultVersion = Syncfusion.XlsIO.ExcelVersion.Excel2016;

                        var workBook = application.Workbooks.Create(1);

                        // Writes the list into the first sheet starting at row 1, column 1; true
                        // puts the property names in a header row.
                        workBook.Worksheets[0].ImportData(reportsList, 1, 1, true);

                        MemoryStream memoryStream = new MemoryStream();

                        // The stream holds the finished workbook and is handed to SaveService once
                        // the workbook is closed.
                        workBook.SaveAs(memoryStream);

                        workBook.Close();

                        this.BusyIndicator1.IsRunning = false;

                        // The file name is the formatted page title plus a 12-digit stamp of year,
                        // month, day, hour and minute, with the .xlsx extension and its matching
                        // MIME type.
                        SaveService.SaveAndView($"{base.Title.FormatName()}{DateTime.Now.ToString("yyyyMMddHHmm")}.xlsx",
                            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", memoryStream);
                    }
                }
                else
                {
                    this.BusyIndicator1.IsRunning = false;
                    await base.DisplayAlert(AppResources.AppName, AppResources.NoDataExport, AppResources.OK);
                }
            }
            else
            {
                this.BusyIndicator1.IsRunning = false;
                await base.DisplayAlert(AppResources.AppName, AppResources.ExportNotAuthorized, AppResources.OK);
            }
        }
        catch (Exception ex)
        {
            // A failure in the permission check, the conversion, the workbook build or the save
            // ends here, and AppHelper.CheckError turns it into the message shown.
            this.BusyIndicator1.IsRunning = false;

            var error = await AppHelper.CheckError(ex);
            await base.DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }

    async Task<bool> LoadData()
    {
        try
        {
            // Failures here are passed on to the caller, so a failed fetch is not taken as loaded.
            await (this.BindingContext as StateViewModel).GetData();

            return true;
        }
        catch
        {
            throw;
        }
    }

    async void CollectionView_SelectionChanged(System.Object sender, Microsoft.Maui.Controls.SelectionChangedEventArgs e)
    {
        try
        {
            if (!this.IsBusy)
            {
                this.IsBusy = true;

                // Clearing SelectedItem at the end raises this event again with an empty
                // selection; this check makes that second call do nothing.
                if (!e.CurrentSelection.Any())
                {
                    this.IsBusy = false;
                    return;
                }

                this.IsBusy = false;

                if (AuthenticationService.Update(DorleVo.Data.Enums.EntityEnum.State))
                {
                    // Reset so the list refreshes when the detail page is closed.
                    this.isLoaded = false;

                    //Get Item
                    var state = (NorroLor.State)e.CurrentSelection[0];

                    //Navigate
                    var parameters = new Dictionary<string, object>
                    {
                        { "State", state }
                    };
                    // The selected State goes to the detail page as a navigation parameter under
                    // the key "State".
                    await Shell.Current.GoToAsync($"StateDetailPage", parameters);
                }

                // Deselecting lets the same row be tapped again, and runs whether or not the user
                // may update.
                this.CollectionView1.SelectedItem = null;
            }
        }
        catch
        {
            this.IsBusy = false;
        }
    }

    async void OnDelete(System.Object sender, System.EventArgs e)
    {
        try
        {
            if (!this.IsBusy)
            {
                this.IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    if (AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.State))
                    {
                        var menuItem = (MenuItem)sender;

                        if (await base.DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                        {
                            // The state to delete is taken from the CommandParameter of the menu
                            // item that raised the event.
                            var state = menuItem.CommandParameter as NorroLor.State;

                            this.BusyIndicator1.IsRunning = true;

                            await StateViewModel.Delete(state);

                            // Records the deletion with the state's Oid, and runs only after the
                            // delete call has returned.
                            await AuthenticationService.Audit(AppResources.State, 3, state.Oid, "");

                            // Reloads the list so the deleted item disappears; an exception here
                            // skips the success alert and goes to the catch block.
                            await LoadData();

                            this.IsBusy = false;

                            this.BusyIndicator1.IsRunning = false;

                            await base.DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
                        }
                        else
                        {
                            this.IsBusy = false;
                            this.BusyIndicator1.IsRunning = false;
                        }
                    }
                    else
                    {
                        this.IsBusy = false;
                        this.BusyIndicator1.IsRunning = false;
                        await base.DisplayAlert(AppResources.AppName, AppResources.DeleteNotAuthorized, AppResources.OK);
                    }
                }
                else
                {
                    this.IsBusy = false;
                    this.BusyIndicator1.IsRunning = false;
                    await base.DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
            }
        }
        catch (Exception ex)
        {
            // Clears both busy flags so later taps are accepted again after a failure.
            this.IsBusy = false;
            this.BusyIndicator1.IsRunning = false;

            var error = await AppHelper.CheckError(ex);
            await base.DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }
}
