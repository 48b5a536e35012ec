/*
 * Supports creating or editing a customer on a form that loads no lookup lists.
 * ApplyQueryAttributes binds the passed Customer, or a new one, and sets the title. Update and New
 * then send that customer to the web API and write an audit entry after it.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Dorrimex.Maui.ViewModels;

public class CustomerNewViewModel : BaseViewModel, IQueryAttributable
{
    #region Properties

    public Customer Customer { get; set; }

    

    #endregion

    public CustomerNewViewModel()
    {

    }
    /// <summary>
    /// A non-empty query must hold the "Customer" key. Only an Oid that is neither null nor
    /// Guid.Empty puts the customer's name in the title.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query != null)
        {
            if (query.Any())
            {

                Customer = query["Customer"] as Customer;
            }
        }
        if (Customer == null)
        {
            Customer = new Customer();
        }

        if (Customer?.Oid != null && Customer?.Oid != Guid.Empty)
        {
            Title = Customer?.Name;
        }
        else
        {
            Title = AppResources.NewCustomer;
        }


        OnPropertyChanged(nameof(Customer));
    }

    #region Methods 



    public static async Task<bool> Update(Customer customer)
    {

        try
        {
            customer.RecordedOn = DateTime.UtcNow;
            customer.Operation = 1;
            await WebApiService.Client.PutCustomerAsync(customer.Oid, customer);

            await AuthenticationService.Audit(AppResources.Customer, 2, customer.Oid, "");

            return true;
        }
        catch
        {
            throw;
        }

    }
    /// <summary>
    /// On failure the bound Customer's Oid, not the argument's, becomes Guid.Empty before the
    /// exception is rethrown.
    /// </summary>
    public async Task<bool> New(Customer customer)
    {

        try
        {
            customer.RecordedOn = DateTime.UtcNow;
            customer.Operation = 0;
            customer.IsActive = true;

            await WebApiService.Client.PostCustomerAsync(customer);

            await AuthenticationService.Audit(AppResources.Customer, 1, customer.Oid, "");



            return true;
        }
        catch
        {
            if (Customer != null)
            {
                Customer.Oid = Guid.Empty;
            }
            throw;
        }

    }

    /// <summary>
    /// Reads the JSON source on each call instead of a cached list. Returns the Code 0 message type
    /// of the app culture, or null if there is none.
    /// </summary>
    public static MessageType GetMessageType()
    {
        try
        {
            return JsonFileService.LoadMessageType().Where(p => p.Code == 0 && p.Culture == AppResources.CultureApp).FirstOrDefault();
        }
        catch
        {
            throw;
        }
    }

    #endregion
}
