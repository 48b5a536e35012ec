/*
 * Shows the messages in a date range, filters them by status, exports them to an Excel file and
 * cancels single messages, all through the MessageViewModel held as BindingContext. OnAppearing
 * runs the first load only once: it sets a default range, selects a default status and then calls
 * LoadData. LoadData checks the range and asks the view model for data. The date and status
 * handlers react only after isLoaded is set, so the defaults written during the first load do not
 * start extra loads. Cancelling checks permission and status, asks for confirmation, cancels,
 * audits and reloads the current range.
 */
using Dorrimex.Maui.Resources.Strings;
namespace Dorrimex.Maui.Views.Message;

public partial class MessagePage : ContentPage
{
	/// <summary>
	/// Set only from the result of the first LoadData. It gates the picker handlers, so assigning
	/// DatePickerStart, DatePickerEnd and PickerStatus in OnAppearing does not trigger a reload or
	/// a filter.
	/// </summary>
	private bool isLoaded = false;
	/// <summary>
	/// Blocks a second OnAppearing from starting another first load while the first is still
	/// awaiting.
	/// </summary>
	private bool isLoading = false;

	public MessagePage()
    {
        InitializeComponent();
    }

    protected async override void OnAppearing()
    {
        try
        {
            // Once a load has succeeded, coming back to the page does not fetch again; after a
            // failed or offline attempt, the next appearance retries.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                // Stays false on the offline branch, so isLoaded remains false and the load is
                // attempted again later.
                bool loaded = false;
                base.OnAppearing();

                if (Helpers.AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;

                    // The default range runs from the first of the current month to the end of
                    // today; on the 14th that is the 1st at 00:00 to the 14th at 23:59:59.
                    DatePickerStart.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
                    DatePickerEnd.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);

                    var vm = (BindingContext as ViewModels.MessageViewModel);
                    // GetMessageStatus is called before GetMessageStatu supplies the default
                    // picker item; the SelectedIndexChanged this causes is ignored because
                    // isLoaded is still false.
                    vm.GetMessageStatus();
                    PickerStatus.SelectedItem = vm.GetMessageStatu();
                    loaded = await LoadData();
                    
                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }

                isLoading = false;
                // LoadData also returns true when it rejects the range with an alert, so the page
                // still counts as loaded and the pickers become active.
                isLoaded = loaded;
            }
        }
        catch
        {
            // Resetting both flags lets the next appearance retry from scratch.
            isLoaded = false;
            isLoading = false;
        }
    }

    private void ToolbarItemFilter_Clicked(object sender, EventArgs e)
    {
        FrameFilter.IsVisible = !FrameFilter.IsVisible;
    }

    private async void ToolbarItemExport_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Exporting needs export permission for the Message entity; otherwise the
            // ExportNotAuthorized alert is shown.
            if (AuthenticationService.Export(DorleVo.Data.Enums.EntityEnum.Message))
            {
                // Converts the messages currently held by the view model; a null or empty result
                // shows NoDataExport instead of creating a file.
                var data = ReportService.ConvertMessageData((BindingContext as ViewModels.MessageViewModel).Messages);
                if (data != null && data.Count > 0)
                {
                    using (Syncfusion.XlsIO.ExcelEngine excelEngine = new())
                    {
                        BusyIndicator1.IsRunning = true;

                        excelEngine.Excel.DefaultVersion = Syncfusion.XlsIO.ExcelVersion.Excel2016;

                        var workbook = excelEngine.Excel.Workbooks.Create(1);
                        // Writes the rows starting at cell A1, with a header row.
                        workbook.Worksheets[0].ImportData(data, 1, 1, true);
                        
                        MemoryStream stream = new();

                        workbook.SaveAs(stream);

                        workbook.Close();

                        BusyIndicator1.IsRunning = false;
                        
                        // The file name is the formatted page title plus a twelve-digit
                        // yyyyMMddHHmm timestamp, so exports made in different minutes get
                        // different names.
                        SaveService.SaveAndView($"{Helpers.AppHelper.FormatName(Title)}{DateTime.Now:yyyyMMddHHmm}.xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", stream);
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
            var msg = await Helpers.AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, msg, AppResources.OK);
        }
    }

    private async Task<bool> LoadData()
    {
        try
        {
            // Both ends are set to whole days whatever time the pickers hold: the start at
            // 00:00:00 and the end at 23:59:59.
            var startDate = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
            var endDate = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);
            // CompareTo returns 1 only when the end is strictly later. Because the end is at
            // 23:59:59, a single day, where start and end dates are equal, still passes.
            if (endDate.CompareTo(startDate) == 1)
            {
                // Days drops the partial day. From the 1st at 00:00 to the 46th at 23:59:59 is 45
                // days 23:59:59, so Days is 45 and the range is accepted. That allows 46 calendar
                // days inclusive.
                if (endDate.Subtract(startDate).Days <= 45)
                {
                    await (BindingContext as ViewModels.MessageViewModel).GetData(startDate, endDate);
                }
                else
                {
					BusyIndicator1.IsRunning = false;
					// The "@d" placeholder in the resource text is replaced with the same limit of
					// 45 used in the check above.
					await DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);
				}
			}
			else
			{
				BusyIndicator1.IsRunning = false;
				await DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
			}

			// The method returns true whether data was fetched or the range was rejected; only an
			// exception gives false.
			return true;
		}
		catch (Exception ex)
		{
		    await DisplayAlert(AppResources.Error, await Helpers.AppHelper.CheckError(ex), AppResources.OK);
		    return false;
		}
	}

    /// <summary>
    /// Applies the selected status through the view model's DoQuery without reading the date
    /// pickers again.
    /// </summary>
    private void Filter()
    {
        (BindingContext as ViewModels.MessageViewModel).DoQuery((PickerStatus.SelectedItem as NorroLor.MessageStatus));
    }

    private async void OnCancel(object sender, EventArgs e)
    {
        try 
        { 
            // IsBusy guards against repeated taps, and every exit branch below sets it back to
            // false.
            if (!IsBusy)
            {
                IsBusy = true;
                if (Helpers.AppHelper.IsInternetAvalaible())
                {
                    if (AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.Message))
                    {
                        var deleteItem = (MenuItem)sender;
                        var item = (deleteItem.CommandParameter as NorroLor.Message);

                        // Messages with status code 0 or 2 cannot be cancelled and get their own
                        // alerts; any other code leads to the confirmation prompt.
                        if (item.MessageStatusNavigation.Code == 0)
                        {
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.RecordFinish, AppResources.OK);
                        }
                        else if (item.MessageStatusNavigation.Code == 2)
                        {
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.RecordCancel, AppResources.OK);
                        }
                        else if (await DisplayAlert(AppResources.AppName, AppResources.CancelText, AppResources.Yes, AppResources.No))
                        {
                            BusyIndicator1.IsRunning = true;
                            // Cancels the message, writes an audit entry with action 3 for its
                            // Oid, and reloads with the current picker range. The result of that
                            // reload is ignored.
                            await ViewModels.MessageViewModel.Cancel(item);
                            await AuthenticationService.Audit(AppResources.Message, 3, item.Oid, "");
                            await LoadData();
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.CancelSuccess, AppResources.OK);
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
            var msg = await Helpers.AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, msg, AppResources.OK);
        }
    }

    private async void DatePickerStart_DateSelected(object sender, DateChangedEventArgs e)
    {
        // Reloads only after the first load and only when the date really changed; the end-date
        // handler below follows the same rule.
        if (isLoaded && e.NewDate != e.OldDate)
        {
            BusyIndicator1.IsRunning = true;
            await LoadData();
            BusyIndicator1.IsRunning = false;
        }
    }

    private async void DatePickerEnd_DateSelected(object sender, DateChangedEventArgs e)
    {
        if (isLoaded && e.NewDate != e.OldDate)
        {
            BusyIndicator1.IsRunning = true;
            await LoadData();
            BusyIndicator1.IsRunning = false;
        }
    }

    private void PickerStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Status changes before the first load finishes are ignored, which also covers the default
        // selection set in OnAppearing.
        if (isLoaded)
        {
            BusyIndicator1.IsRunning = true;
            
            Filter();
            BusyIndicator1.IsRunning = false;
        }
    }
}
