extern alias api;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.ViewModels;
using NorroLor;
using Xunit;

namespace Dorrimex.Maui.Tests;

// The app's view models against the backend stand-in (stubs/Api), started once in this process (Server).
[Collection("AppState")]
public class ApiTests
{
    /// <summary>
    /// Lazy&lt;Task&gt; starts the server on the first await from any test. Every later await gets
    /// the same finished task. The address Start returns is put in API_BASE_URL before any view
    /// model call is made.
    /// </summary>
    internal static readonly Lazy<Task> Server = new(async () => Environment.SetEnvironmentVariable("API_BASE_URL", await api::Api.ApiServer.Start(0)));

    // A new account, signed in as the sign-in page does it (the typed password hashed with the app's salt).
    static async Task<AuthenticationResponseDTO> SignUpAsync()
    {
        await Server.Value;
        // The "N" format gives 32 hex digits without hyphens, so every call makes a fresh email
        // and so a fresh account and company.
        string email = $"{Guid.NewGuid():N}@shop.test";
        Assert.True(await NewAccountViewModel.CreateAccount(email, "Ann", "Ann's Pets", "secret1"));
        await SignInViewModel.Authenticate(email, UserHelper.GenerateHash("secret1", "<PASSWORD_SALT>"));
        // Authenticate leaves the user in AuthenticationService. The tests pass user.Company from
        // here into the rows they create, so those rows belong to this account's company.
        return AuthenticationService.AuthenticatedUser;
    }

    [Fact]
    public async Task NewAccountSignsInOnlyWithItsPasswordAndStartsUnpaid()
    {
        var user = await SignUpAsync();
        Assert.Equal(("Ann", "Ann's Pets"), (user.Name, user.CompanyName));
        Assert.True(await NewAccountViewModel.CheckEmailInUse(user.Email));
        // Sign-up gives the account exactly one location, and the user's current Location is that
        // location's Oid.
        Assert.Equal(user.Location, Assert.Single(user.Locations).LocationNavigation.Oid);
        Assert.NotEqual((int)SubscriptionEnum.Lifelong, user.Subscription);
        // A new account records a last payment dated today while its subscription is not lifelong.
        Assert.Equal(DateTime.Today, user.LastPayment?.Date);
        // A hash made from any other password must make Authenticate throw rather than sign in.
        await Assert.ThrowsAnyAsync<Exception>(() => SignInViewModel.Authenticate(user.Email, UserHelper.GenerateHash("secret2", "<PASSWORD_SALT>")));
    }

    [Fact]
    public async Task ListsKeepToCompanyDatesAndFilterAndLeaveOutDeletedRows()
    {
        var user = await SignUpAsync();
        Guid bob = Guid.NewGuid(), eve = Guid.NewGuid();
        Pet NewPet(string name, Guid customer, Guid company) => new() { Oid = Guid.NewGuid(), Name = name, Customer = customer, Company = company };
        var gone = NewPet("Gone", bob, user.Company);
        // Bob owns Rex and Gone in this company and Other in a foreign company; Eve owns Tom. Gone
        // is deleted below, so Bob's pet list can only hold Rex if it filters by customer and
        // company and leaves out deleted rows.
        foreach (var pet in new[] { NewPet("Rex", bob, user.Company), NewPet("Tom", eve, user.Company), NewPet("Other", bob, Guid.NewGuid()), gone })
            await new PetDetailViewModel().New(pet);
        await PetDetailViewModel.Delete(gone);
        var customer = new CustomerDetailViewModel { Customer = new Customer { Oid = bob } };
        await customer.GetPets();
        Assert.Equal("Rex", Assert.Single(customer.Pets).Name);

        // The two tasks start on 11 March 2030 (day 10) and 10 April 2030 (day 40). Only the first
        // falls in the 1–31 March range asked for below.
        foreach (var day in new[] { 10, 40 })
            await new TaskDetailViewModel().New(new TaskStaff { Oid = Guid.NewGuid(), Company = user.Company, Description = $"day {day}", Start = new DateTime(2030, 3, 1).AddDays(day) });
        var tasks = new TaskViewModel();
        await tasks.GetData(new DateTime(2030, 3, 1), new DateTime(2030, 3, 31));
        Assert.Equal("day 10", Assert.Single(tasks.Tasks).Description);
    }

    [Fact]
    public async Task SavedNoteComesBackWithItsCustomerAndAlertType()
    {
        var user = await SignUpAsync();
        var customer = new Customer { Oid = Guid.NewGuid(), Company = user.Company, Name = "Bob" };
        await new CustomerDetailViewModel().New(customer);
        // The alert type comes from the app's local JSON list, not from the server.
        var alert = JsonFileService.LoadAlertType().Last();
        await new CustomerNoteDetailViewModel().New(new CustomerNote { Oid = Guid.NewGuid(), Company = user.Company, Customer = customer.Oid, AlertType = alert.Oid, Note = "Bites" });
        var page = new CustomerDetailViewModel { Customer = customer };
        await page.GetCustomerNotes();
        var note = Assert.Single(page.CustomerNotes);
        // Saving a note must also set HasNote on its customer, and the note must come back with
        // its customer and alert type filled in.
        Assert.Equal(("Bob", true, alert.Name), (note.CustomerNavigation.Name, note.CustomerNavigation.HasNote == true, note.AlertTypeNavigation.Name));
    }
}
