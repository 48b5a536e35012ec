/*
 * Loads a payment-form summary for a chosen date range and exports it to an Excel workbook. On
 * first appearance, and only with internet, it sets the range from the first of the current month
 * to the end of today and has the view model held in BindingContext fetch the data. The isLoading
 * and isLoaded flags stop later appearances from reloading. Date changes made after that reload
 * through the same LoadData checks. Export turns the view model's Summarized data into report
 * rows, writes them to a workbook stream and passes it to SaveService.
 */
using DorleVo.Data.Enums;
using Newtonsoft.Json.Linq;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Models.Report;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.XlsIO;
using System.Data;
using System.Linq.Expressions;
namespace Dorrimex.Maui.Views.FormOfPayment;

public partial class FormOfPaymentSummaryPage : ContentPage
{
/// <summary>
/// Set only after a first load attempt ends without an exception, so later date changes can reload.
/// </summary>
private bool isLoaded = false;
private bool isLoading = false;
public FormOfPaymentSummaryPage()
	{
		InitializeComponent();
	}

    protected override async void OnAppearing()
    {
        try
        {
            // Entering a second time while a load is running, or after one has finished, does
            // nothing.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                base.OnAppearing();
                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;
                    // On the 17th of a month, the start is the 1st at midnight and the end is the
                    // 17th at 23:59:59.
                    DatePickerStart.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
                    DatePickerEnd.Date = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);
                    await LoadData();
                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
                isLoading = false;
                isLoaded = true;
            }

        }
        catch        
        {
            // Clearing both flags lets the next appearance try the whole first load again.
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
            // The permission check runs before any conversion, so a user without export rights
            // never builds a workbook.
            if (AuthenticationService.Export(EntityEnum.FormOfPaymentSummary))
            {
                List<ReportFormOfPaymentSummary> list = ReportService.ConvertFormOfPaymentSummaryData((BindingContext as FormOfPaymentSummaryViewModel).Summarized);
                if (list != null && list.Count > 0)
                {
                    using (ExcelEngine excelEngine = new ExcelEngine())
                    {
                        BusyIndicator1.IsRunning = true;
                        excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2016;
                        IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);
                        // Rows start at cell A1, and the true argument writes the property names
                        // as a header row.
                        workbook.Worksheets[0].ImportData(list, 1, 1, true);
                        // Saving the workbook in stream format

                        System.IO.MemoryStream stream = new System.IO.MemoryStream();
                        // The workbook must be saved into the stream before Close releases it.
                        workbook.SaveAs(stream);
                        workbook.Close();
                        BusyIndicator1.IsRunning = false;
                        // The minute-level timestamp gives exports made in different minutes
                        // different file names.
                        SaveService.SaveAndView($"{AppHelper.FormatName(Title)}{DateTime.Now.ToString("yyyyMMddHHmm")}.xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", stream);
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
        catch (Exception err)
        {
            BusyIndicator1.IsRunning = false;
            string message = await AppHelper.CheckError(err);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    //Metodos
    private async Task<Boolean> LoadData()
    {
        try
        {
            // Both ends are reduced to whole days, so any time of day the pickers hold is ignored.
            DateTime dateStart = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
            DateTime dateEnd = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);

            // A single-day range still passes, because the end at 23:59:59 is later than the start
            // at midnight.
            if (dateEnd.CompareTo(dateStart) == 1)
            {
                // Days counts whole days only, so a start on day 1 allows an end up to day 46: 45
                // days plus 23:59:59 still gives 45.
                if (dateEnd.Subtract(dateStart).Days <= 45)
                {
                    await (BindingContext as FormOfPaymentSummaryViewModel).GetData(dateStart, dateEnd);
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    // The @d placeholder in the message is replaced by the same 45-day limit
                    // checked above.
                    await DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);

                }
            }
            else
            {
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
            }   

            
            // The result is true even when the range was rejected; only an exception returns
            // false, and every caller ignores it.
            return true;
        }
        catch (Exception err)
        {
            BusyIndicator1.IsRunning = false;
            string message = await AppHelper.CheckError(err);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
            return false;
        }
    }

    private async void DatePickerStart_DateSelected(object sender, DateChangedEventArgs e)
    {
       // The dates assigned in OnAppearing are set before isLoaded is true, so they do not start a
       // second load here.
       if (isLoaded ==true && e.NewDate != e.OldDate)
       {
            BusyIndicator1.IsRunning = true;
            await LoadData();
            BusyIndicator1.IsRunning = false;
       }
    }

    private async void DatePickerEnd_DateSelected(object sender, DateChangedEventArgs e)
    {
        if (isLoaded == true && e.NewDate != e.OldDate)
        {
            BusyIndicator1.IsRunning = true;
            await LoadData();
            BusyIndicator1.IsRunning = false;
        }
    }
}
