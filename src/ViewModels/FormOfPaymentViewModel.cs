/*
 * Lists the company's forms of payment. GetData fetches them from the web API, sorts them by name
 * and raises a change for FormOfPayments, and the refresh command simply calls it. Delete is a
 * soft delete: it sets IsActive to false, sends the item with a PUT and leaves the loaded list
 * unchanged.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;

namespace Dorrimex.Maui.ViewModels;
public class FormOfPaymentViewModel : BaseViewModel
{
    public List<NorroLor.FormOfPayment> FormOfPayments { get; set; }

    public Command RefreshItemsCommand { get; set; }

    public FormOfPaymentViewModel()
    {
        Title = Resources.Strings.AppResources.FormsOfPayment;
        FormOfPayments = new List<NorroLor.FormOfPayment>();

        RefreshItemsCommand = RefreshCommand(ExecuteRefreshItemsCommand);
    }

    public async Task<bool> GetData()
    {
        try
        {
            ColorHelper.ResetColor();

            var _formOfPayments = await WebApiService.Client.GetFormOfPaymentsAsync(AuthenticationService.AuthenticatedUser.Company, false, true);
            
            // The sorted copy replaces the list, and only then is the change raised.
            FormOfPayments = _formOfPayments.OrderBy(p => p.Name).ToList();
            
            OnPropertyChanged(nameof(FormOfPayments));

            return true;
        }
        catch
        {
            throw;
        }
    }
    public static async Task<bool> Delete(FormOfPayment formOfPayment)
    {
        try
        {
            // No delete request is made. The item is sent back flagged inactive.
            formOfPayment.IsActive = false;
            formOfPayment.RecordedOn = DateTime.UtcNow;
            formOfPayment.Operation = 1;

            await WebApiService.Client.PutFormOfPaymentAsync(formOfPayment.Oid, formOfPayment);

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
            await GetData();
        }
        finally
        {
            // Reset in finally, so a failed load still ends the refreshing state.
            IsRefreshing = false;
        }
    }
}
