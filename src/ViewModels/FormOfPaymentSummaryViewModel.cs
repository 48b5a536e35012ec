/*
 * Builds the forms-of-payment summary. GetData fetches the company's sale payments for a date
 * range and groups them by the name of their form of payment. Each group becomes a ReportData row
 * with sum, average and count, and the rows are sorted by description in descending order. The
 * refresh command uses the first of the current month through the end of today.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;

namespace Dorrimex.Maui.ViewModels;
public class FormOfPaymentSummaryViewModel : BaseViewModel
{
    public List<ReportData> Summarized { get; set; }

    public Command RefreshItemsCommand { get; set; }

    public FormOfPaymentSummaryViewModel()
    {
        Title = Resources.Strings.AppResources.FormOfPaymentSummary;

        RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
    }

    public async Task<bool> GetData(DateTime start, DateTime end)
    {
        try
        {
            ColorHelper.ResetColor();

            var _salePayments = await WebApiService.Client.GetSalePaymentsAsync(companyOid: AuthenticationService.AuthenticatedUser.Company, start: start, end: end,
                                                            formOfPaymentOid: null, posOid: null, includeRelations: false, includeSale: true);

            // Payments with no form of payment loaded fall into one group with a null Description.
            // Example: values 10, 20 and 25 give Sum 55, Average 18.33 and Quantity 3.
            Summarized = _salePayments.GroupBy(p => new { p.FormOfPaymentNavigation?.Name }).Select(grp => new ReportData
            {
                Description = grp.Key.Name,
                Sum = grp.Sum(p => p.Value),
                Average = Math.Round(grp.Average(p => p.Value), 2),
                Quantity = grp.Count()
            }).OrderByDescending(x => x.Description).ToList();
            
            OnPropertyChanged(nameof(Summarized));

            return true;
        }
        catch
        {
            throw;
        }
    }
    public async Task ExecuteRefreshItemsCommand()
    {
        try
        {
            var begin = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, 1);
            var end = new DateTime(DateTimeOffset.Now.Year, DateTimeOffset.Now.Month, DateTimeOffset.Now.Day, 23, 59, 59);

            await GetData(begin, end);
        }
        finally
        {
            // Reset in finally, so the refresh ends even if the request throws.
            IsRefreshing = false;
        }
    }
}
