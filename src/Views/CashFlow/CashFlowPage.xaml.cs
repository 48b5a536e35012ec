/*
 * Shows a cash flow report for a chosen date range. On first appearance it sets the range from the
 * first of the current month to the end of today. It then loads data through the CashFlowViewModel
 * bound as BindingContext and sums expenses into two labels. The isLoaded and isLoading flags make
 * that first load run once and keep date-picker events from reloading before it ends. Export
 * converts the view model's CashFlows into an Excel workbook and passes it to a save service.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models.Report;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.XlsIO;
using Syncfusion.XlsIO.Implementation;

namespace Dorrimex.Maui.Views.CashFlow;

public partial class CashFlowPage : ContentPage
{
	/// <summary>
	/// Set once the first appearance finishes, including when there is no internet, so later
	/// appearances skip loading and the date handlers may reload.
	/// </summary>
	bool isLoaded = false;
	/// <summary>
	/// Stops a second OnAppearing from starting while the first is still awaiting LoadData.
	/// </summary>
	bool isLoading = false;

	public CashFlowPage()
	{
		InitializeComponent();
	}

	// Gere as atividades de inicialização de tela como carregar dados.
	protected async override void OnAppearing()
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
					// These are set while isLoaded is false, so the DateSelected handlers they may
					// trigger do not start a second load.
					DatePickerStart.Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
					DatePickerEnd.Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
					bool loaded = await LoadData();
					BusyIndicator1.IsRunning = false;
					// LoadData returns false only when it caught an exception, leaving isLoaded
					// false so the next appearance retries; a rejected range still counts as
					// loaded.
					if (!loaded)
					{
						isLoading = false;
						return;
					}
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
			// Resetting both flags lets the next appearance try the whole load again.
			isLoaded = false;
			isLoading = false;
		}
	}

	private void ToolbarItemFilter_Clicked(object sender, EventArgs e)
	{
		// Both filter frames follow FrameFilter's current visibility, so they stay in step.
		FrameFilter1.IsVisible = FrameFilter.IsVisible = !FrameFilter.IsVisible;
	}

	private async void ToolbarItemExport_Clicked(object sender, EventArgs e)
	{
		try
		{

			if (AuthenticationService.Export(DorleVo.Data.Enums.EntityEnum.CashFlowList))
			{
				List<ReportCashFlow> list = ReportService.ConvertCashFlowData((BindingContext as CashFlowViewModel).CashFlows);
				if (list != null && list.Count > 0)
				{
					using (ExcelEngine excelEngine = new ExcelEngine())
					{
						BusyIndicator1.IsRunning = true;
						excelEngine.Excel.DefaultVersion = ExcelVersion.Excel2016;
						IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);
						// Writes the list starting at row 1, column 1, with a header row.
						workbook.Worksheets[0].ImportData(list, 1, 1, true);
						MemoryStream stream = new MemoryStream();
						workbook.SaveAs(stream);
						workbook.Close();
						BusyIndicator1.IsRunning = false;
						// The file name is the formatted page title followed by a timestamp to the
						// minute.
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
		catch (Exception ex)
		{
			BusyIndicator1.IsRunning = false;
			await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
		}
	}

	private async Task<bool> LoadData()
	{
		try
		{
			// The picker times are replaced, so the range always runs from midnight on the start
			// day to 23:59:59 on the end day.
			DateTime start = new DateTime(DatePickerStart.Date.Value.Year, DatePickerStart.Date.Value.Month, DatePickerStart.Date.Value.Day, 0, 0, 0);
			DateTime end = new DateTime(DatePickerEnd.Date.Value.Year, DatePickerEnd.Date.Value.Month, DatePickerEnd.Date.Value.Day, 23, 59, 59);
			// CompareTo returns 1 only when end is later; a single day passes because 23:59:59 is
			// after 00:00:00.
			if (end.CompareTo(start) == 1)
			{
				// Days counts whole days: start on the 1st and end on the 46th gives 45 days
				// 23:59:59, so Days is 45 and passes, while ending on the 47th gives 46 and is
				// rejected.
				if (end.Subtract(start).Days <= 45)
				{
					await (BindingContext as CashFlowViewModel).GetData(start, end);
					Summarize();
				}
				else
				{
					BusyIndicator1.IsRunning = false;
					// The message's @d placeholder is filled with the 45-day limit.
					await DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);
				}
			}
			else
			{
				BusyIndicator1.IsRunning = false;
				await DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
			}
			return true;
		}
		catch (Exception ex)
		{
			BusyIndicator1.IsRunning = false;
			await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
			return false;
		}
	}

	private void Summarize()
	{
		try
		{
			// Starting at 0 makes an empty or null list show zero in both labels.
			double? expense = 0;
			if ((BindingContext as CashFlowViewModel).CashFlows != null && (BindingContext as CashFlowViewModel).CashFlows.Any())
			{
				// Only entries whose type code is 3 count as expenses. The total shown is the
				// negated expense sum, and a null Value makes the nullable sum null.
				foreach (var item in (BindingContext as CashFlowViewModel).CashFlows.Where((p) => p.CashFlowTypeNavigation.Code == 3))
				{
					expense += item.Value;
				}
			}
			LabelExpense.Text = string.Format("{0:C}", expense);
			LabelTotal.Text = string.Format("{0:C}", -expense);
		}
		catch
		{
			// Any exception while summing shows zero in both labels.
			LabelExpense.Text = string.Format("{0:C}", 0);
			LabelTotal.Text = string.Format("{0:C}", 0);
		}
	}

	private async void DatePickerStart_DateSelected(object sender, DateChangedEventArgs e)
	{
		// Unchanged dates skip the reload.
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

	private void DatePickerStart1_DateSelected(object sender, DateChangedEventArgs e)
	{
		if (isLoaded && e.NewDate != e.OldDate)
		{
			// LoadData reads only the main pickers, so this copy is what makes the filter choice
			// take effect.
			DatePickerStart.Date = DatePickerStart1.Date;
		}
	}

	private void DatePickerEnd1_DateSelected(object sender, DateChangedEventArgs e)
	{
		if (isLoaded && e.NewDate != e.OldDate)
		{
			// Same as above for the end date.
			DatePickerEnd.Date = DatePickerEnd1.Date;
		}
	}
}
