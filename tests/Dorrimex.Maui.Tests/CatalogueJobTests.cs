/*
 * Drives the catalogue and reference-list pages through the Phone text driver, one fresh paid
 * session per test. Run sends '|'-separated commands and fails on any reply that contains "> !".
 * Save and Delete go through the confirm-and-OK dialogs, and each returns the screen shown after
 * the last OK. ListJob runs the same scenario on each list page: refused export while empty, add,
 * edit, search, Excel export, then delete. The expected rows are the list's fields joined with " |
 * ".
 */
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using DeviceHost;
using Dorrimex.Maui.Resources.Strings;
using Xunit;

namespace Dorrimex.Maui.Tests;

// Catalogue and reference lists (services, products, suppliers, discounts, forms of payment, cancellation reasons,
// cities, states), driven on the device: each list page's add, edit, search, Excel export and soft delete.
[Collection("AppState")]
public class CatalogueJobTests
{
    // Runs the commands; "add" taps the list page's add button.
    static void Run(Phone phone, string commands)
    {
        // Each Do returns the screen text. The assert message carries the command and that screen,
        // so a failure shows where it happened.
        foreach (var c in commands.Split('|'))
        {
            var s = phone.Do(c != "add" ? c : "tap add_white.png");
            Assert.False(s.Contains("> !"), c + "\n" + s);
        }
    }

    // Fills the detail page and saves; the page confirms and returns to the list.
    static string Save(Phone phone, string commands)
    {
        Run(phone, commands);
        // The returned screen is the one after OK closes the success alert, which is the list
        // again.
        Assert.Contains(AppResources.SaveSuccess, phone.Do("tap ToolbarItemSave"));
        return phone.Do("answer OK");
    }

    static string Delete(Phone phone, string how)
    {
        Run(phone, how);
        // The confirmation text must already be on screen before Yes is answered. The success
        // alert must follow it.
        Assert.Contains(AppResources.DeleteText, phone.Screen);
        phone.Do("answer " + AppResources.Yes);
        Assert.Contains(AppResources.DeleteSuccess, phone.Screen);
        return phone.Do("answer OK");
    }

    // The list page's shared jobs: add, edit from the list, open from the search, export, delete.
    static async Task ListJob(string open, string add, string row, string edit, string edited, bool swipe)
    {
        // Disposing the phone at the end of the test ends the session.
        using var phone = await Session.SignInPaidAsync();
        Run(phone, open);
        // An empty list must refuse to export.
        Assert.Contains(AppResources.NoDataExport, phone.Do("tap ToolbarItemExport"));
        phone.Do("answer OK");
        // Money in the expected rows uses the test process's current culture ({25:C}). The rows
        // match only if the app formats prices with that same culture.
        Assert.Contains(row, Save(phone, "add|" + add));
        // Edits the first row and checks that the list shows the new text and no longer the old
        // row. For Services, "Bath | 25 … | Full bath" must give way to a row containing "Bath |
        // 30 …".
        string list = Save(phone, "tap CollectionView1[0]|" + edit);
        Assert.Contains(edited, list);
        Assert.DoesNotContain(row, list);

        // Searches by the first three characters, for example "Bat" for "Bath". The first hit must
        // open the detail page titled with the row's first field.
        Run(phone, "type search " + edited[..3] + "|tap search[0]");
        Assert.Equal(edited.Split(" | ")[0], phone.Page.Title);
        Run(phone, "back");

        // The export reply names the written file in a "> open: …xlsx" line. Row 2 is the first
        // data row under the header row, and it must hold the edited name.
        string file = Regex.Match(phone.Do("tap ToolbarItemExport"), "> open: (.+xlsx)").Groups[1].Value;
        using (var book = new XLWorkbook(file))
            Assert.Contains(book.Worksheet(1).Row(2).Cells().Select(c => c.GetString()), v => v == edited.Split(" | ")[0]);

        // Some pages delete by swiping the row, others by opening it and tapping the toolbar
        // delete; the swipe argument picks which.
        Assert.Contains("CollectionView1: 0 rows", Delete(phone, swipe ? "swipe CollectionView1[0]" : "tap CollectionView1[0]|tap ToolbarItemDelete"));
        // A swipe on the list itself, with no row index, must still show zero rows, so the deleted
        // row does not come back.
        Run(phone, "swipe CollectionView1");
        Assert.Contains("CollectionView1: 0 rows", phone.Screen);
    }

    /// <summary>
    /// Opens Settings and taps the entry whose visible text is the given name, for example
    /// "Cities".
    /// </summary>
    static string Settings(string entry) => "go Settings|tap \"" + entry + "\"";

    [Fact]
    public Task ServicesJob() => ListJob("go Services", "type EntryName Bath|type NumericEntryPrice 25|type EntryDescription Full bath",
        $"Bath | {25:C} | Full bath", "type NumericEntryPrice 30", $"Bath | {30:C}", false);

    [Fact]
    public Task ProductsJob() => ListJob("go Products", "type EntryName Shampoo|type NumericEntryPrice 8.5",
        $"Shampoo | {8.5:C}", "type EntryName Soap", $"Soap | {8.5:C}", true);

    [Fact]
    public Task SuppliersJob() => ListJob(Settings(AppResources.Suppliers), "type EntryName Acme|type EntryEmail sales@acme.test",
        "Acme | sales@acme.test | " + AppResources.MobileNotSet + " | " + AppResources.PhoneNotSet, "type EntryPhone 555-0101", "Acme | sales@acme.test | " + AppResources.MobileNotSet + " | 555-0101", false);

    [Fact]
    public Task FormsOfPaymentJob() => ListJob(Settings(AppResources.FormsOfPayment), "type EntryName Visa|pick ComboBoxType Card",
        "Visa", "type EntryName Debit", "Debit", true);

    [Fact]
    public Task DiscountsJob() => ListJob(Settings(AppResources.Discounts), "type EntryName Promo|pick ComboBoxType Percentage|type NumericEntryValue 10",
        "Promo", "type EntryName Winter", "Winter", true);

    [Fact]
    public Task CancellationReasonsJob() => ListJob(Settings(AppResources.CancellationReasons), "type EntryName No show",
        "No show", "type EntryName Sick pet", "Sick pet", true);

    [Fact]
    public Task CitiesJob() => ListJob(Settings(AppResources.Cities), "type EntryName Columbus", "Columbus", "type EntryName Dayton", "Dayton", false);

    [Fact]
    public Task StatesJob() => ListJob(Settings(AppResources.States), "type EntryName Ohio|pick ComboBoxCountry Canada",
        "Ohio", "type EntryName Texas", "Texas", true);

    // A deleted state leaves the city page's state picker, a deleted city the supplier page's city picker, a deleted
// customer the pet page's owner picker.
    [Fact]
    public async Task DeletedRowsLeaveThePickersThatUseThem()
    {
        using var phone = await Session.SignInPaidAsync();
        Save(phone, Settings(AppResources.States) + "|add|type EntryName Ohio");
        Run(phone, "back|tap \"" + AppResources.Cities + "\"");
        Assert.Contains("Columbus | Ohio", Save(phone, "add|type EntryName Columbus|pick ComboBoxState Ohio"));
        Run(phone, "back|tap \"" + AppResources.Suppliers + "\"|add");
        // "(pick: …)" lists the picker's choices. The new supplier page must offer the city just
        // saved.
        Assert.Contains("(pick: Columbus)", phone.Screen);
        Run(phone, "back|back|tap \"" + AppResources.Cities + "\"");
        // The city is deleted before its state, so the state is no longer in use by a city when it
        // is deleted.
        Delete(phone, "swipe CollectionView1[0]");
        Run(phone, "back|tap \"" + AppResources.Suppliers + "\"|add");
        Assert.Contains("(pick: )", phone.Screen);
        Run(phone, "back|back|tap \"" + AppResources.States + "\"");
        Delete(phone, "swipe CollectionView1[0]");
        Run(phone, "back|tap \"" + AppResources.Cities + "\"|add");
        // With its only state deleted, the city page's state picker is empty and has no choices.
        Assert.Contains("ComboBoxState (" + AppResources.State + "): \"\" (pick: )", phone.Screen);
        Run(phone, "back|go Customers");
        Save(phone, "add|type EntryName Ana Lima");
        Run(phone, "go Pets|add");
        Assert.Contains("(pick: Ana Lima)", phone.Screen);
        Run(phone, "back|go Customers");
        Delete(phone, "swipe CollectionView1[0]");
        Run(phone, "go Pets|add");
        // Deleting the only customer empties the owner picker on a new pet page.
        Assert.Contains("(" + AppResources.Customer + "): \"\" (pick: )", phone.Screen);
    }

    // Each detail page's refusals, in the order a user meets them; nothing is saved.
    [Fact]
    public async Task DetailPagesRefuseMissingOrWrongValues()
    {
        using var phone = await Session.SignInPaidAsync();
        void Refused(string commands, params string[] messages)
        {
            Run(phone, commands);
            var alert = Assert.Single(phone.Dialogs);
            // The one dialog must hold every expected message, each followed by a newline, in the
            // order given. For example, NameRequired and then PriceRequired make
            // "NameRequired⏎PriceRequired⏎".
            Assert.Equal(string.Join("", messages.Select(m => m + Environment.NewLine)), alert.Message);
            phone.Do("answer OK");
        }
        Run(phone, "go Services|add");
        Refused("tap ToolbarItemSave", AppResources.NameRequired, AppResources.PriceRequired);
        // With the name filled in, a price of 0 gives only PriceMore0.
        Refused("type EntryName Bath|type NumericEntryPrice 0|tap ToolbarItemSave", AppResources.PriceMore0);
        Run(phone, "back|go Products|add");
        Refused("type EntryName Soap|type NumericEntryPrice 0|tap ToolbarItemSave", AppResources.PriceMore0);
        Run(phone, "back|" + Settings(AppResources.Suppliers) + "|add");
        Refused("type EntryEmail acme|tap ToolbarItemSave", AppResources.NameRequired, AppResources.EmailNotValid);
        Run(phone, "back|back|tap \"" + AppResources.FormsOfPayment + "\"|add");
        Refused("tap ToolbarItemSave", AppResources.NameRequired, AppResources.TypeRequired);
        Run(phone, "back|back|tap \"" + AppResources.Discounts + "\"|add");
        Refused("tap ToolbarItemSave", AppResources.NameRequired, AppResources.TypeRequired, AppResources.ValueMore0);
        // These three pages require only a name.
        foreach (var page in new[] { AppResources.CancellationReasons, AppResources.Cities, AppResources.States })
        {
            Run(phone, "back|back|tap \"" + page + "\"|add");
            Refused("tap ToolbarItemSave", AppResources.NameRequired);
        }
        Run(phone, "back");
        // None of the refused pages saved anything, so the last list opened must still be empty.
        Assert.Contains("CollectionView1: 0 rows", phone.Screen);
    }
}
