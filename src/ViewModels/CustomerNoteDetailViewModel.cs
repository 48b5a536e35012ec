/*
 * Backs a screen for one note of a customer. ApplyQueryAttributes takes both the note and its
 * customer from navigation. New posts a note and then marks its customer as having notes. Update
 * and Delete send the changed note with PUT, and only Update and New write an audit entry.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace Dorrimex.Maui.ViewModels;

public class CustomerNoteDetailViewModel : BaseViewModel, IQueryAttributable
{
    #region Properties
    public Customer Customer { get; set; }
    public CustomerNote CustomerNote { get; set; }
    #endregion
    public CustomerNoteDetailViewModel()
    {

    }
    /// <summary>
    /// A non-empty query must hold both the "CustomerNote" and "Customer" keys, or the indexer
    /// throws. Either value may still end up null and is then replaced by a new object.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query != null)
        {
            if (query.Any())
            {

                CustomerNote = query["CustomerNote"] as CustomerNote;
                Customer = query["Customer"] as Customer;
            }
        }



        if (CustomerNote == null)
        {
            CustomerNote = new CustomerNote();
        }
        if (Customer == null)
        {
            Customer = new Customer();
        }


        // The title names the customer only when both the customer and the note have an Oid that
        // is neither null nor Guid.Empty. A new note for an existing customer therefore gets the
        // new-note title.
        if (Customer?.Oid != null && Customer?.Oid != Guid.Empty && CustomerNote?.Oid != null && CustomerNote?.Oid != Guid.Empty)
        {
            Title = Customer.Name + " - " + Resources.Strings.AppResources.Note;
        }
        else
        {
            Title = Resources.Strings.AppResources.NewNote;
        }

  
        OnPropertyChanged(nameof(Customer));
        OnPropertyChanged(nameof(CustomerNote));
    }

    #region Methods 



    public static async Task<bool> Update(CustomerNote customerNote)
    {

        try
        {
            customerNote.RecordedOn = DateTime.UtcNow;
            customerNote.Operation = 1;
            await WebApiService.Client.PutCustomerNoteAsync(customerNote.Oid, customerNote);

            await AuthenticationService.Audit(AppResources.Note, 2, customerNote.Oid, "");

            return true;
        }
        catch
        {
            throw;
        }

    }

    /// <summary>
    /// Runs three calls in order: POST the note, GET its customer by customerNote.Customer, and PUT
    /// that customer with HasNote true. If a later step fails, the POST has already been sent. The
    /// catch then sets the bound CustomerNote's Oid to Guid.Empty and rethrows, and no audit entry
    /// is written.
    /// </summary>
    public async Task<bool> New(CustomerNote customerNote)
    {

        try
        {
            customerNote.RecordedOn = DateTime.UtcNow;
            customerNote.Operation = 0;
            customerNote.IsActive = true;

            await WebApiService.Client.PostCustomerNoteAsync(customerNote);

            var cus = await WebApiService.Client.GetCustomerAsync(customerNote.Customer);
            cus.HasNote = true;

            cus.RecordedOn = DateTime.UtcNow;
            cus.Operation = 1;
            await WebApiService.Client.PutCustomerAsync(cus.Oid, cus);

            await AuthenticationService.Audit(AppResources.Note, 1, customerNote.Oid, "");



            return true;
        }
        catch
        {
            if (CustomerNote != null)
            {
                CustomerNote.Oid = Guid.Empty;
            }
            throw;
        }

    }

    /// <summary>
    /// Soft delete only: the note is marked inactive and sent with PUT. The customer's HasNote is
    /// left unchanged and no audit entry is written.
    /// </summary>
    public static async Task<bool> Delete(CustomerNote customerNote)
    {

        try
        {
            customerNote.IsActive = false;
            customerNote.RecordedOn = DateTime.UtcNow;
            customerNote.Operation = 1;
            await WebApiService.Client.PutCustomerNoteAsync(customerNote.Oid, customerNote);


            return true;
        }
        catch
        {
            throw;
        }

    }


    #endregion
}
