/*
 * Tests the customer, customer-note, pet and pet-note jobs end to end by driving the app's pages
 * with text commands on a signed-in paid `Phone` and checking both the screen text and what the
 * Web API then holds. Each test seeds its data through `WebApiService.Client` under the signed-in
 * user's company, opens a page, and chains commands whose returned screen dumps are matched
 * against row text, alert text and `AppResources` messages. Alerts stay open until an "answer"
 * command, so most chains start by answering the last alert before typing again.
 */
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using DeviceHost;
using Dorrimex.Maui.Resources.Strings;
using NorroLor;
using Xunit;

namespace Dorrimex.Maui.Tests;

// Customers and pets jobs on the real pages, signed in to a paid account.
// PetDetailPage builds its UI in code without names, so its fields go by screen number:
// #1 Save, #2 Delete, #3 Name, #4 Breed, #5 Type, #6 Customer, #7 Color, #8 Birthday, #9 Gender.
[Collection("AppState")]
public class CustomerJobTests
{
    /// <summary>
    /// The signed-in user's company; every seeded row and every read-back is scoped to it.
    /// </summary>
    static Guid Company => AuthenticationService.AuthenticatedUser.Company;

    /// <summary>
    /// Runs the commands in order and returns only the last command's screen, for example "answer
    /// OK", "tap Save" gives the screen after the tap; with no commands it returns "".
    /// </summary>
    static string Do(Phone p, params string[] commands) => commands.Aggregate("", (_, c) => p.Do(c));

    // The round add buttons have no name: the i-th on screen.
    static string TapAdd(Phone p, int i = 0) => p.Do("tap " + Regex.Matches(p.Screen, @"(#\d+): ""add_white.png""")[i].Groups[1].Value);

    /// <summary>
    /// Posts an active customer with a fresh `Oid` and returns the local object, so callers have
    /// the `Oid` without reading it back.
    /// </summary>
    static async Task<Customer> SeedCustomer(string name)
    {
        var c = new Customer { Oid = Guid.NewGuid(), IsActive = true, Name = name, Company = Company };
        await WebApiService.Client.PostCustomerAsync(c);
        return c;
    }

    static async Task<Pet> SeedPet(string name, Customer owner)
    {
        // The pet is linked to its owner through the owner's `Oid`.
        var pet = new Pet { Oid = Guid.NewGuid(), IsActive = true, Name = name, Company = Company, Customer = owner.Oid };
        await WebApiService.Client.PostPetAsync(pet);
        return pet;
    }

    /// <summary>
    /// Pulls the .xlsx path that follows "&gt; open: " on the screen and returns the first two
    /// cells of each used row of the first sheet, header row included.
    /// </summary>
    static List<string[]> Sheet(string screen)
    {
        using var book = new XLWorkbook(Regex.Match(screen, @"> open: (\S+\.xlsx)").Groups[1].Value);
        return book.Worksheet(1).RowsUsed().Select(r => r.Cells(1, 2).Select(c => c.GetString()).ToArray()).ToList();
    }

    /// <summary>
    /// The list sorts by name, whatever the seeding order. Rows show initials, then the name. The
    /// search box shows its own matches above the list. A customer added after the page opened
    /// appears only after a swipe refresh. The export holds a name and an email column.
    /// </summary>
    [Fact]
    public async Task CustomersBrowseSearchRefreshAndExport()
    {
        using var phone = await Session.SignInPaidAsync();
        await SeedCustomer("Bob Stone");
        await SeedCustomer("Ann Lee");
        var s = phone.Do("go Customers");
        Assert.Matches(@"\[0\] AL \| Ann Lee[^\n]*\n\s*\[1\] BS \| Bob Stone", s);

        Assert.Matches(@"search: ""bo""[^\n]*\n\s*\[0\] BS \| Bob Stone\n\s*CollectionView1", phone.Do("type search bo"));
        Assert.StartsWith("== Bob Stone ==", phone.Do("tap search[0]"));
        phone.Do("back");

        await SeedCustomer("Cy Moss");
        Assert.Contains("[2] CM | Cy Moss", phone.Do("swipe CollectionView1"));

        // The seeded customers have no email, so that column is empty in every data row.
        Assert.Equal([["Name", "Email"], ["Ann Lee", ""], ["Bob Stone", ""], ["Cy Moss", ""]], Sheet(phone.Do("tap ToolbarItemExport")));
    }

    [Fact]
    public async Task CustomerCreateWalksEachValidationThenSaves()
    {
        using var phone = await Session.SignInPaidAsync();
        phone.Do("go Customers");
        TapAdd(phone);
        // Saving an empty form fails first on the missing name.
        Assert.Contains(AppResources.NameRequired, phone.Do("tap ToolbarItemSave"));

        // An email without a domain and the "Email and SMS" type both fail at once; their messages
        // share one alert, joined by a newline.
        var s = Do(phone, "answer OK", "type EntryName Maria Lopez", "type EntryEmail maria@", "pick ComboBoxMessageType \"Email and SMS\"", "tap ToolbarItemSave");
        Assert.Contains($"{AppResources.EmailNotValid}\n{AppResources.MobileRequired} [OK]", s);
        Assert.DoesNotContain(AppResources.NameRequired, s);
        // "| message [OK]" matches an alert whose message is exactly that one error. Here the
        // email is cleared while the type is Email.
        Assert.Contains($"| {AppResources.EmailRequired} [OK]", Do(phone, "answer OK", "type EntryEmail", "pick ComboBoxMessageType Email", "tap ToolbarItemSave"));
        Assert.Contains($"| {AppResources.MobileRequired} [OK]", Do(phone, "answer OK", "pick ComboBoxMessageType SMS", "tap ToolbarItemSave"));

        Assert.Contains(AppResources.SaveSuccess, Do(phone, "answer OK", "type EntryMobile 555-0101", "date DatePickerBirthday 1990-05-17", "pick ComboBoxGender Female", "tap ToolbarItemSave"));
        // The email was cleared before saving, so the row shows the "Email not set." placeholder
        // followed by the mobile number.
        Assert.Contains("[0] ML | Maria Lopez | Email not set. | 555-0101", phone.Do("answer OK"));
        s = phone.Do("tap CollectionView1[0]");
        Assert.Contains("DatePickerBirthday (Birthday): 1990-05-17", s);
        Assert.Contains("ComboBoxGender (Gender): \"Female\"", s);
        // SMS was the last type picked before the successful save.
        Assert.Contains("ComboBoxMessageType (Message Type): \"SMS\"", s);
    }

    [Fact]
    public async Task CustomerEditThenDeleteFromListAndFromDetail()
    {
        using var phone = await Session.SignInPaidAsync();
        await SeedCustomer("Ann Lee");
        await SeedCustomer("Bob Stone");
        phone.Do("go Customers");
        // Row 0 is the first customer by name. Only the phone field is changed before saving.
        Assert.Contains(AppResources.SaveSuccess, Do(phone, "tap CollectionView1[0]", "type EntryPhone 555-0202", "tap ToolbarItemSave"));
        // The phone number comes after the mobile placeholder in the row.
        Assert.Contains("[0] AL | Ann Lee | Email not set. | Mobile not set. | 555-0202", phone.Do("answer OK"));
        // Saved without a birthday, she still has none.
        Assert.Null((await WebApiService.Client.GetCustomersAsync(Company)).Single(c => c.Name == "Ann Lee").Birthday);

        // A swipe asks for confirmation, and "Yes" deletes the customer.
        Assert.Contains(AppResources.DeleteSuccess, Do(phone, "swipe CollectionView1[0]", "answer Yes"));
        Assert.Contains("CollectionView1: 1 rows\n  [0] BS | Bob Stone", phone.Do("answer OK"));
        // Deleting from the detail page, rather than the list, returns to the Customers list.
        Assert.Contains(AppResources.DeleteSuccess, Do(phone, "tap CollectionView1[0]", "tap ToolbarItemDelete", "answer Yes"));
        Assert.Contains("== Customers ==", phone.Do("answer OK"));
        Assert.Contains("CollectionView1: 0 rows", phone.Screen);
        Assert.Empty(await WebApiService.Client.GetCustomersAsync(Company));
    }

    [Fact]
    public async Task CustomerNotesAddEditDelete()
    {
        using var phone = await Session.SignInPaidAsync();
        var ann = await SeedCustomer("Ann Lee");
        phone.Do("go Customers");
        // A freshly seeded customer has no notes.
        Assert.Contains("CollectionViewNote: 0 rows", phone.Do("tap CollectionView1[0]"));
        Assert.StartsWith("== " + AppResources.NewNote, TapAdd(phone));
        Assert.Contains(AppResources.NoteRequired, phone.Do("tap ToolbarItemSave"));
        Assert.Contains(AppResources.SaveSuccess, Do(phone, "answer OK", "type EntryNote Likes short cuts", "tap ToolbarItemSave"));
        // Note initials come from the first and last words: "Likes short cuts" gives LC and
        // "Second" gives S.
        Assert.Contains("[0] LC | Likes short cuts", phone.Do("answer OK"));
        // Saving a note also sets `HasNote` on the customer on the server.
        Assert.True((await WebApiService.Client.GetCustomerAsync(ann.Oid)).HasNote);

        // An opened note is titled with the customer's name and the Note label.
        Assert.StartsWith($"== Ann Lee - {AppResources.Note} ==", phone.Do("tap CollectionViewNote[0]"));
        Do(phone, "type EntryNote Likes long cuts", "tap ToolbarItemSave", "answer OK");
        TapAdd(phone);
        // The second note is listed after the first, at index 1.
        Assert.Contains("[1] S | Second", Do(phone, "type EntryNote Second", "tap ToolbarItemSave", "answer OK"));
        // Deleting the second note from its detail page leaves only the edited first note.
        Assert.Contains("CollectionViewNote: 1 rows\n  [0] LC | Likes long cuts", Do(phone, "tap CollectionViewNote[1]", "tap ToolbarItemDelete", "answer Yes", "answer OK"));
        Assert.Contains("CollectionViewNote: 0 rows", Do(phone, "swipe CollectionViewNote[0]", "answer Yes", "answer OK"));
        Assert.Empty(await WebApiService.Client.GetCustomerNotesAsync(Company, ann.Oid, null, null, false, true));
    }

    [Fact]
    public async Task CustomerPetsListOpenAddDelete()
    {
        using var phone = await Session.SignInPaidAsync();
        await SeedCustomer("Ann Lee");
        // The only pet belongs to the second customer, so the first customer's pet list starts
        // empty.
        await SeedPet("Tom", await SeedCustomer("Bob Stone"));
        phone.Do("go Customers");
        Assert.Contains("CollectionViewPets: 0 rows", phone.Do("tap CollectionView1[0]"));
        // On the customer detail page, the second add button opens a new pet.
        Assert.StartsWith("== " + AppResources.NewPet, TapAdd(phone, 1));
        // `#3` is Name, `#6` is Customer and `#1` is Save, per the screen numbers in the class
        // comment.
        Assert.Contains(AppResources.SaveSuccess, Do(phone, "type #3 Rex", "pick #6 \"Ann Lee\"", "tap #1"));
        Assert.Contains("CollectionViewPets: 1 rows\n  [0] R | Rex", phone.Do("answer OK"));

        Assert.Contains("#6 (Customer): \"Ann Lee\"", phone.Do("tap CollectionViewPets[0]"));
        Assert.StartsWith("== Ann Lee ==", phone.Do("back"));
        Assert.Contains(AppResources.DeleteSuccess, Do(phone, "swipe CollectionViewPets[0]", "answer Yes"));
        Assert.Contains("CollectionViewPets: 0 rows", phone.Do("answer OK"));
        // Deleting the new pet leaves the other customer's pet on the server.
        Assert.Equal(["Tom"], (await WebApiService.Client.GetPetsAsync(Company)).Select(p => p.Name));
    }

    [Fact]
    public async Task QuickAddCustomerFromTheSalePage()
    {
        using var phone = await Session.SignInPaidAsync();
        phone.Do("go Sale");
        // The quick-add button has no name and is tapped by its text.
        Assert.StartsWith("== " + AppResources.NewCustomer, phone.Do("tap ➕"));
        Assert.Contains(AppResources.NameRequired, phone.Do("tap ToolbarItemSave"));
        Assert.Contains($"| {AppResources.EmailNotValid} [OK]", Do(phone, "answer OK", "type EntryName Zoe Quick", "type EntryEmail zoe@", "tap ToolbarItemSave"));
        Assert.Contains(AppResources.SaveSuccess, Do(phone, "answer OK", "type EntryEmail zoe@mail.test", "tap ToolbarItemSave"));
        // After saving, the Sale page's customer picker is still empty but offers the new customer
        // as a pick.
        Assert.Contains("ComboBoxCustomer (Customer): \"\" (pick: Zoe Quick)", phone.Do("answer OK"));
        var zoe = Assert.Single(await WebApiService.Client.GetCustomersAsync(Company));
        // Only an email was entered, and the saved message type has code 0.
        Assert.Equal((zoe.Email, zoe.MessageTypeNavigation.Code), ("zoe@mail.test", 0));
    }

    [Fact]
    public async Task PetCreateValidatesPicksTypeByBreedThenEditsSearchesExportsDeletes()
    {
        using var phone = await Session.SignInPaidAsync();
        await SeedCustomer("Ann Lee");
        phone.Do("go Pets");
        // Exporting an empty pet list is refused with an alert.
        Assert.Contains(AppResources.NoDataExport, phone.Do("tap ToolbarItemExport"));
        phone.Do("answer OK");
        TapAdd(phone);
        // Breed and Color get 101 characters each. With Name and Customer empty, all four errors
        // appear in one alert.
        var s = Do(phone, "type #4 " + new string('x', 101), "type #7 " + new string('y', 101), "tap #1");
        foreach (var m in new[] { AppResources.NameRequired, AppResources.CustomerRequired, $"{AppResources.Breed} - {AppResources.Less100}", $"{AppResources.Color} - {AppResources.Less100}" })
            Assert.Contains(m, s);

        // Color is cleared back under its limit, and picking the breed fills Type.
        s = Do(phone, "answer OK", "type #3 Rex", "type #7", "pick #6 \"Ann Lee\"", "pick #4 Akita");
        Assert.Contains("#5 (Type): \"Dog\"", s);
        Assert.Contains(AppResources.SaveSuccess, phone.Do("tap #1"));
        Assert.Contains("[0] R | Rex | Ann Lee", phone.Do("answer OK"));

        Assert.StartsWith("== Rex ==", Do(phone, "type search re", "tap search[0]"));
        // Changing the breed on an existing pet leaves Type as "Dog".
        Assert.Contains("#5 (Type): \"Dog\"", Do(phone, "pick #4 Abyssinian", "type #3 Rexy"));
        // The list shows the rename only after a swipe refresh.
        Assert.Contains("[0] R | Rexy | Ann Lee", Do(phone, "tap #1", "answer OK", "swipe CollectionView1"));
        var rex = Assert.Single(await WebApiService.Client.GetPetsAsync(Company));
        Assert.Equal(("Abyssinian", "Dog"), (rex.Breed, rex.PetTypeNavigation.Name));

        // The pet export's columns are Name and Customer.
        Assert.Equal([["Name", "Customer"], ["Rexy", "Ann Lee"]], Sheet(phone.Do("tap ToolbarItemExport")));
        Assert.Contains("CollectionView1: 0 rows", Do(phone, "swipe CollectionView1[0]", "answer Yes", "answer OK"));
        Assert.Empty(await WebApiService.Client.GetPetsAsync(Company));
    }

    [Fact]
    public async Task PetNotesAddEditDeleteAndPetDeleteFromDetail()
    {
        using var phone = await Session.SignInPaidAsync();
        var rex = await SeedPet("Rex", await SeedCustomer("Ann Lee"));
        phone.Do("go Pets");
        // Opens the pet detail page, whose notes list has no name and is addressed as `#11`.
        phone.Do("tap CollectionView1[0]");
        Assert.StartsWith("== " + AppResources.NewNote, TapAdd(phone));
        Assert.Contains(AppResources.NoteRequired, phone.Do("tap ToolbarItemSave"));
        // The alert is answered inside the chain, so the returned screen already shows the saved
        // note row.
        Assert.Contains("[0] SD | Shy with dogs", Do(phone, "answer OK", "type EntryNote Shy with dogs", "tap ToolbarItemSave", "answer OK"));
        Assert.True((await WebApiService.Client.GetPetAsync(rex.Oid)).HasNote);

        Assert.StartsWith($"== Rex - {AppResources.Note} ==", phone.Do("tap #11[0]"));
        Assert.Contains("[0] VD | Very shy with dogs", Do(phone, "type EntryNote Very shy with dogs", "tap ToolbarItemSave", "answer OK"));
        TapAdd(phone);
        Do(phone, "type EntryNote Bites", "tap ToolbarItemSave", "answer OK");
        // After "Bites" was added, swiping away row 0 (the edited note) leaves it as the only row.
        Assert.Contains("#11: 1 rows\n  [0] B | Bites", Do(phone, "swipe #11[0]", "answer Yes", "answer OK"));
        Assert.Contains("#11: 0 rows", Do(phone, "tap #11[0]", "tap ToolbarItemDelete", "answer Yes", "answer OK"));
        Assert.Empty(await WebApiService.Client.GetPetNotesAsync(Company, rex.Oid, false, true));

        // `#2` is Delete on the pet detail page; after confirming, the app returns to an empty
        // pets list.
        Assert.Contains("CollectionView1: 0 rows", Do(phone, "tap #2", "answer Yes", "answer OK"));
    }
}
