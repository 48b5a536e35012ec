/*
 * Backs a customer detail screen. ApplyQueryAttributes binds the Customer passed in navigation, or
 * a new one, and sets the title. The Get methods then fill the bound lists: genders, marital
 * statuses and message types come from local JSON filtered to the app culture, while notes, pets
 * and cities come from the web API, each raising OnPropertyChanged. The single-item lookups
 * GetGender, GetMaritalStatu, GetMessageType and GetCity read those lists and the current
 * Customer, so their list must be loaded first. The static save and delete methods work only on
 * their argument and send it with a fresh UTC RecordedOn.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Dorrimex.Maui.ViewModels;


public class CustomerDetailViewModel : BaseViewModel, IQueryAttributable
{
    #region Properties



    /// <summary>
    /// Each list is replaced whole by its Get method and stays null until that method has run.
    /// </summary>
    public List<Gender> Genders { get; set; }
    public List<MaritalStatus> MaritalStatus { get; set; }
    public List<MessageType> MessageTypes { get; set; }
    public List<CustomerNote> CustomerNotes { get; set; }
    public List<Pet> Pets { get; set; }
    public List<City> Cities { get; set; }

    /// <summary>
    /// After ApplyQueryAttributes this is never null; the lookups and the notes and pets loads read
    /// it.
    /// </summary>
    public Customer Customer { get; set; }

    public Command RefreshNotesCommand { get; set; }
    public Command RefreshPetsCommand { get; set; }

    #endregion

    public CustomerDetailViewModel()
    {
        // Each command runs a loader whose finally block clears IsRefreshing when it ends.
        RefreshNotesCommand = RefreshCommand(ExecuteRefreshNotesCommand);
        RefreshPetsCommand = RefreshCommand(ExecuteRefreshPetsCommand);

    }
    /// <summary>
    /// A non-empty query must carry the "Customer" key, or the indexer throws. A value of another
    /// type becomes null and is then replaced by a new Customer. An empty or null query keeps
    /// whatever Customer was already set.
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

        // A customer counts as existing only when its Oid is neither null nor Guid.Empty, and only
        // then does its name become the title.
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



    /// <summary>
    /// Stamps the time and Operation 1 on the argument, sends the PUT, then writes an audit entry
    /// with code 2. A failed PUT is rethrown before the audit runs.
    /// </summary>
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
    /// Soft delete: the record is marked inactive and sent with PUT, not removed. This method also
    /// nulls InMemoryDataService.Customers and, unlike Update, writes no audit entry.
    /// </summary>
    public static async Task<bool> Delete(Customer customer)
    {

        try
        {
            customer.IsActive = false;
            customer.RecordedOn = DateTime.UtcNow;
            customer.Operation = 1;
            await WebApiService.Client.PutCustomerAsync(customer.Oid, customer);
            InMemoryDataService.Customers = null;


            return true;
        }
        catch
        {
            throw;
        }

    }
    /// <summary>
    /// Soft delete of one note. CustomerNotes is left as it is until GetCustomerNotes runs again.
    /// </summary>
    public static async Task<bool> DeleteNote(CustomerNote customerNote)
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
    /// <summary>
    /// Soft delete of one pet. Pets is left as it is until GetPets runs again.
    /// </summary>
    public static async Task<bool> DeletePet(Pet pet)
    {

        try
        {
            pet.IsActive = false;
            pet.RecordedOn = DateTime.UtcNow;
            pet.Operation = 1;
            await WebApiService.Client.PutPetAsync(pet.Oid, pet);


            return true;
        }
        catch
        {
            throw;
        }

    }
    /// <summary>
    /// This is an instance method because its catch touches the bound Customer. The argument gets
    /// Operation 0, IsActive true and a fresh time before the POST, and the audit entry with code 1
    /// then uses its Oid. On failure the bound Customer, which need not be the argument, gets
    /// Guid.Empty as Oid before the exception is rethrown.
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


    public bool GetGenders()
    {

        try
        {
            var bills = new List<Gender>();

            // Keeps only entries whose Culture equals AppResources.CultureApp, ordered by Name. No
            // match gives an empty list, not null.
            bills.AddRange(JsonFileService.LoadGender().Where(p=>p.Culture== AppResources.CultureApp).OrderBy(p => p.Name));

            Genders = bills;
            OnPropertyChanged(nameof(Genders));


            return true;
        }
        catch
        {
            throw;
        }

    }
    /// <summary>
    /// Needs GetGenders to have run and Customer to be set, or a NullReferenceException can occur.
    /// Returns null when no gender matches Customer.Gender.
    /// </summary>
    public Gender GetGender()
    {
        try
        {


            return Genders.Where(p => p.Oid == Customer.Gender).FirstOrDefault();


        }
        catch
        {
            throw;
        }
    }

    public bool GetMaritalStatus()
    {

        try
        {
            var bills = new List<MaritalStatus>();

            bills.AddRange(JsonFileService.LoadMaritalStatus().Where(p => p.Culture == AppResources.CultureApp).OrderBy(p => p.Name));

            MaritalStatus = bills;
            OnPropertyChanged(nameof(MaritalStatus));


            return true;
        }
        catch
        {
            throw;
        }

    }
    public NorroLor.MaritalStatus GetMaritalStatu()
    {
        try
        {


            // Needs GetMaritalStatus first; returns null when nothing matches
            // Customer.MaritalStatus.
            return MaritalStatus.Where(p => p.Oid == Customer.MaritalStatus).FirstOrDefault();


        }
        catch
        {
            throw;
        }
    }

    public bool GetMessageTypes()
    {

        try
        {
            var bills = new List<MessageType>();

            // WhatsApp types are left out and the rest ordered by Code, so the Code 0 entry used
            // as the fallback in GetMessageType sorts first among non-negative codes.
            bills.AddRange(JsonFileService.LoadMessageType().Where(p => p.Culture == AppResources.CultureApp && !p.IsWhatsApp).OrderBy(p => p.Code));

            MessageTypes = bills;
            OnPropertyChanged(nameof(MessageTypes));


            return true;
        }
        catch
        {
            throw;
        }

    }
    /// <summary>
    /// A customer with a MessageType gets the match by Oid, or null if none matches, with no
    /// fallback. A null Customer or null MessageType gets the Code 0 entry of the app culture.
    /// </summary>
    public NorroLor.MessageType GetMessageType()
    {
        try
        {

            if (Customer != null)
            {

                if (Customer.MessageType != null)
                {

                    return MessageTypes.Where(p => p.Oid == Customer.MessageType).FirstOrDefault();
                }
            }
            return MessageTypes.Where(p => p.Code == 0 && p.Culture == AppResources.CultureApp).FirstOrDefault();



        }
        catch
        {
            throw;
        }
    }

    public async Task<bool> GetCustomerNotes()
    {
        try
        {
            ColorHelper.ResetColor();


            // Only a null Customer or null Oid skips the API; an Oid of Guid.Empty still queries
            // it.
            if (Customer == null || Customer.Oid == null)
            {
                CustomerNotes = new List<CustomerNote>();
            }
            else
            {

                var CustomerNotesz = await WebApiService.Client.GetCustomerNotesAsync(AuthenticationService.AuthenticatedUser.Company, Customer.Oid, null, null, false, true);
               

                var cus = new List<CustomerNote>();
                // Notes are listed oldest first by RecordedOn.
                cus.AddRange(CustomerNotesz.OrderBy(p => p.RecordedOn));

                CustomerNotes = cus;

            }

            OnPropertyChanged(nameof(CustomerNotes));


            return true;
        }
        catch
        {
            throw;
        }

    }
    /// <summary>
    /// The finally clears IsRefreshing even when the load throws, and the exception still reaches
    /// the caller.
    /// </summary>
    public async Task ExecuteRefreshNotesCommand()
    {
        try
        {
            await GetCustomerNotes();


        }
        finally
        {
            IsRefreshing = false;
        }
    }

    /// <summary>
    /// Mirrors GetCustomerNotes, but passes Customer.Oid as the fourth argument of GetPetsAsync
    /// instead of the second.
    /// </summary>
    public async Task<bool> GetPets()
    {
        try
        {
            ColorHelper.ResetColor();


            if (Customer == null || Customer.Oid == null)
            {
                Pets = new List<Pet>();
            }
            else
            {

                var Petsz = await WebApiService.Client.GetPetsAsync(AuthenticationService.AuthenticatedUser.Company, null, null, Customer.Oid, false, true);


                var cus = new List<Pet>();
                cus.AddRange(Petsz.OrderBy(p => p.RecordedOn));

                Pets = cus;

            }

            OnPropertyChanged(nameof(Pets));


            return true;
        }
        catch
        {
            throw;
        }

    }
    public async Task ExecuteRefreshPetsCommand()
    {
        try
        {
            await GetPets();


        }
        finally
        {
            IsRefreshing = false;
        }
    }

    /// <summary>
    /// Cities depend only on the signed-in user's company, not on Customer, and are sorted by Name.
    /// </summary>
    public async Task<bool> GetCities()
    {
        try
        {
            var items = await WebApiService.Client.GetCitiesAsync(AuthenticationService.AuthenticatedUser.Company, null, false, true);
            var city = new List<City>();
            city.AddRange(items.OrderBy(p => p.Name));

            Cities = city;
            OnPropertyChanged(nameof(Cities));


            return true;
        }
        catch
        {
            throw;
        }

    }
    /// <summary>
    /// Returns null when Cities is null or empty; otherwise it needs a non-null Customer, and a
    /// city with no match also gives null.
    /// </summary>
    public City GetCity()
    {
        try
        {

            if (Cities?.Count > 0)
            {
                return Cities.Where(p => p.Oid == Customer.City).FirstOrDefault();
            }
            else
            {
                return null;
            }


        }
        catch
        {
            throw;
        }
    }



    #endregion
}
