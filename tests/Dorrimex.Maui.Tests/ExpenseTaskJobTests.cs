/*
 * Drives the Expenses and Tasks pages and the Notes and Messages pages of Settings through the
 * Phone text driver. Each test uses its own paid session. Add taps the unnamed add button, and
 * Alert runs a command, answers the dialog it raises and returns the screen that showed the
 * dialog. Rows reads a list from the page's view model through phone.Run, and Exported opens the
 * .xlsx file named in an export reply. The tests check list contents, status changes, refusals,
 * exported sheets and, for paid expenses, the Cash Flow report.
 */
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using DeviceHost;
using DorleVo.Data.Enums;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using NorroLor;
using Xunit;

namespace Dorrimex.Maui.Tests;

// Expenses, tasks, and the Notes and Messages pages of the Settings menu, driven on the device.
[Collection("AppState")]
public class ExpenseTaskJobTests
{
    /// <summary>
    /// Read once per test process, so every test in the class compares dates against the same day
    /// and the same first day of the month.
    /// </summary>
    static readonly DateTime Today = DateTime.Today, First = new(Today.Year, Today.Month, 1);

    static void AddExpense(Phone p, string category, string value, DateTime due, string? frequency = null, string? repeat = null)
    {
        Add(p);
        p.Do("pick ComboBoxCategory " + category);
        p.Do("type NumericEntryValue " + value);
        p.Do($"date DatePickerDueDate {due:yyyy-MM-dd}");
        // Frequency and repeat are only ever picked together; with neither, the expense is a
        // single one.
        if (frequency != null) { p.Do("pick ComboBoxFrequency " + frequency); p.Do("pick ComboBoxRepeat " + repeat); }
        Assert.Contains(AppResources.SaveSuccess, Alert(p, "tap ToolbarItemSave"));
    }

    // The add button has no name: tapped by its number on the screen.
    static string Add(Phone p) => p.Do("tap #" + Regex.Match(p.Screen, "#(\\d+): \"add_white.png\"").Groups[1].Value);

    static string Alert(Phone p, string command, string answer = "OK")
    {
        // The screen returned is the one showing the dialog, from before it is answered.
        var s = p.Do(command);
        p.Do("answer " + answer);
        return s;
    }

    /// <summary>
    /// The selector runs through phone.Run and gets the binding context as an object. The caller
    /// casts it to the page's view model.
    /// </summary>
    static List<T> Rows<T>(Phone p, Func<object, List<T>> list) => p.Run(() => list(p.Page.BindingContext));

    // Reports > Cash Flow: the rows expenses posted (type code 3) and the expense the page sums.
    static void AssertCashFlow(Phone p, Expense e)
    {
        p.Do("go Reports");
        var s = p.Do("tap \"Cash Flow\"");
        // Only one cash flow row may exist: the expense paid in the test. Its type code must be 3,
        // it must point back to the expense's Oid and it must have the same value.
        var row = Assert.Single(Rows(p, vm => ((CashFlowViewModel)vm).CashFlows));
        Assert.Equal((e.Oid, 3, e.Value), (row.ObjectOid!.Value, row.CashFlowTypeNavigation.Code, row.Value));
        Assert.Contains($"LabelExpense: \"{e.Value:C}\"", s);
    }

    static XLWorkbook Exported(string screen) => new(Regex.Match(screen, @"> open: (\S+\.xlsx)").Groups[1].Value);

    [Fact]
    public async Task ExpenseCreatedRecurringIsListedFilteredAndExported()
    {
        using var phone = await Session.SignInPaidAsync();
        phone.Do("go Expenses");
        Add(phone);
        // An empty expense names both missing fields in one alert.
        var s = Alert(phone, "tap ToolbarItemSave");
        Assert.Contains(AppResources.CategoryRequired, s);
        Assert.Contains(AppResources.ValueRequired, s);
        phone.Do("type NumericEntryValue 0");
        Assert.Contains(AppResources.ValueMore0, Alert(phone, "tap ToolbarItemSave"));
        phone.Do("back");

        // Weekly with "2 times" gives the first due date plus two copies, on day 1, day 8 and day
        // 15 of the month. A filter end 30 days after the start holds all three.
        AddExpense(phone, "Rent", "100", First, "Weekly", "2 times");
        phone.Do("tap ToolbarItemFilter");
        phone.Do($"date DatePickerEnd {First.AddDays(30):yyyy-MM-dd}");
        var dues = Rows(phone, vm => ((ExpenseViewModel)vm).Expenses).Select(x => x.DueDate!.Value.Date).ToList();
        Assert.Equal([First, First.AddDays(7), First.AddDays(14)], dues);

        // Cancels the copy due a week after the first. The Pending filter then leaves two rows,
        // and the export holds a header row plus those two rows, so 3 rows are used.
        phone.Do("swipe CollectionView1[1] cancel_white.png");
        Alert(phone, "answer Yes");
        phone.Do("pick PickerStatus Pending");
        Assert.Equal(2, Rows(phone, vm => ((ExpenseViewModel)vm).Expenses).Count);
        using (var book = Exported(phone.Do("tap ToolbarItemExport")))
            Assert.Equal(3, book.Worksheet(1).LastRowUsed()!.RowNumber());

        // An end before the start is refused. An end 30 days after the start was accepted above,
        // but one 46 days after it is refused as too long a period.
        Assert.Contains(AppResources.PeriodEndLess, Alert(phone, $"date DatePickerEnd {First.AddDays(-1):yyyy-MM-dd}"));
        Assert.Contains(AppResources.PeriodNotGreater, Alert(phone, $"date DatePickerEnd {First.AddDays(46):yyyy-MM-dd}"));

        // Monthly copies of an expense due on the 31st fall on the 31st again after a short month.
        var lastOfJanuary = new DateTime(Today.Year, 1, 31);
        AddExpense(phone, "Rent", "50", lastOfJanuary, "Monthly", "2 times");
        // Reads the copies straight from the API. Starting from 31 January, the expected dates are
        // 31 January, the last day of February (AddMonths clamps) and 31 March. Filtering on value
        // 50 leaves out the 100 rent copies made earlier in the test.
        var copies = await WebApiService.Client.GetExpensesAsync(AuthenticationService.AuthenticatedUser.Company, lastOfJanuary, lastOfJanuary.AddMonths(2), null, null, null, null, null, null, false, false);
        Assert.Equal([lastOfJanuary, lastOfJanuary.AddMonths(1), lastOfJanuary.AddMonths(2)], copies.Where(x => x.Value == 50).Select(x => x.DueDate!.Value.Date).Order());
    }

    [Fact]
    public async Task ExpensePaidFromListPostsCashFlowAndPaidOrCancelledOnesAreRefused()
    {
        using var phone = await Session.SignInPaidAsync();
        phone.Do("go Expenses");
        AddExpense(phone, "Rent", "100", Today);
        AddExpense(phone, "Taxes", "40", Today);
        // Row 0 is taken before the swipes. The assert below shows the list order is unchanged
        // afterwards, so this is the expense that gets paid.
        var paid = Rows(phone, vm => ((ExpenseViewModel)vm).Expenses)[0];

        phone.Do("swipe CollectionView1[0] finish_white.png");
        Assert.Contains(AppResources.FinishSuccess, phone.Do("answer Yes"));
        phone.Do("answer OK");
        phone.Do("swipe CollectionView1[1] cancel_white.png");
        Alert(phone, "answer Yes");
        Assert.Equal(["Paid", "Cancelled"], Rows(phone, vm => ((ExpenseViewModel)vm).Expenses).Select(x => x.ExpenseStatusNavigation.Name));

        // A paid row refuses both finish and cancel with RecordFinish, and a cancelled row refuses
        // both with RecordCancel.
        Assert.Contains(AppResources.RecordFinish, Alert(phone, "swipe CollectionView1[0] finish_white.png"));
        Assert.Contains(AppResources.RecordFinish, Alert(phone, "swipe CollectionView1[0] cancel_white.png"));
        Assert.Contains(AppResources.RecordCancel, Alert(phone, "swipe CollectionView1[1] finish_white.png"));
        Assert.Contains(AppResources.RecordCancel, Alert(phone, "swipe CollectionView1[1] cancel_white.png"));

        // Only the paid expense may post a cash flow row; the cancelled one posts none.
        AssertCashFlow(phone, paid);
    }

    [Fact]
    public async Task ExpenseEditedWhilePendingThenPaidByEditPostsCashFlow()
    {
        using var phone = await Session.SignInPaidAsync();
        phone.Do("go Expenses");
        AddExpense(phone, "Rent", "100", Today);
        phone.Do("tap CollectionView1[0]");
        phone.Do("type NumericEntryValue 120");
        phone.Do("pick ComboBoxCategory Taxes");
        Alert(phone, "tap ToolbarItemSave");
        var e = Assert.Single(Rows(phone, vm => ((ExpenseViewModel)vm).Expenses));
        Assert.Equal(("Taxes", 120d), (e.ExpenseCategoryNavigation.Name, e.Value!.Value));

        phone.Do("tap CollectionView1[0]");
        phone.Do("pick ComboBoxStatus Paid");
        Alert(phone, "tap ToolbarItemSave");
        Assert.Contains("Taxes | Paid", phone.Screen);
        // A paid expense opens with its fields disabled.
        Assert.Contains("(disabled)", phone.Do("tap CollectionView1[0]"));
        phone.Do("back");

        AssertCashFlow(phone, e);
    }

    [Fact]
    public async Task TaskCreatedEditedFinishedAndCancelled()
    {
        using var phone = await Session.SignInPaidAsync();
        phone.Do("go Tasks");
        Add(phone);
        phone.Do("type EntryDescription Walk dogs");
        // A deadline of yesterday is refused with StartEndPeriod.
        phone.Do($"date DatePickerDeadline {Today.AddDays(-1):yyyy-MM-dd}");
        Assert.Contains(AppResources.StartEndPeriod, Alert(phone, "tap ToolbarItemSave"));
        phone.Do($"date DatePickerDeadline {Today.AddDays(2):yyyy-MM-dd}");
        phone.Do("pick ComboBoxPriority High");
        Alert(phone, "tap ToolbarItemSave");
        Add(phone);
        phone.Do("type EntryDescription Clean");
        Alert(phone, "tap ToolbarItemSave");

        // Listed by deadline: the one saved with the same start and deadline comes first.
        phone.Do("tap CollectionView1[0]");
        phone.Do("type EntryDescription Clean cages");
        Alert(phone, "tap ToolbarItemSave");
        var tasks = Rows(phone, vm => ((TaskViewModel)vm).Tasks);
        Assert.Equal(["Clean cages", "Walk dogs"], tasks.Select(t => t.Description));
        Assert.Equal(("High", Today.AddDays(2)), (tasks[1].PriorityNavigation.Name, tasks[1].Deadline!.Value.Date));

        phone.Do("swipe CollectionView1[1] finish_white.png");
        Alert(phone, "answer Yes");
        phone.Do("swipe CollectionView1[0] cancel_white.png");
        Alert(phone, "answer Yes");
        // The finished task refuses cancel, and the cancelled task refuses finish.
        Assert.Contains(AppResources.RecordFinish, Alert(phone, "swipe CollectionView1[1] cancel_white.png"));
        Assert.Contains(AppResources.RecordCancel, Alert(phone, "swipe CollectionView1[0] finish_white.png"));

        phone.Do("tap ToolbarItemFilter");
        phone.Do("pick PickerStatus Completed");
        Assert.Equal("Walk dogs", Assert.Single(Rows(phone, vm => ((TaskViewModel)vm).Tasks)).Description);
        // The export's first column is the status, and row 2 is the one completed task.
        using (var book = Exported(phone.Do("tap ToolbarItemExport")))
            Assert.Equal("Completed", book.Worksheet(1).Cell(2, 1).GetString());
    }

    [Fact]
    public async Task NotesFromSettingsAreCreatedSearchedEditedExportedAndDeleted()
    {
        using var phone = await Session.SignInPaidAsync();
        phone.Do("go Settings");
        phone.Do("tap Notes");
        Add(phone);
        Assert.Contains(AppResources.MessageRequired, Alert(phone, "tap ToolbarItemSave"));
        phone.Do("type EntryMessage Buy food");
        Alert(phone, "tap ToolbarItemSave");
        Add(phone);
        phone.Do("type EntryMessage Call vet");
        Alert(phone, "tap ToolbarItemSave");
        phone.Do("type search vet");
        // The search handler is read on the page through phone.Run. Only the "Call vet" note may
        // match "vet".
        Assert.Equal(["Call vet"], phone.Run(() => Microsoft.Maui.Controls.Shell.GetSearchHandler(phone.Page).ItemsSource.Cast<Note>().Select(n => n.Message).ToList()));

        // The notes are listed newest first, so index 1 is "Buy food".
        phone.Do("tap CollectionView1[1]");
        phone.Do("type EntryMessage Buy dog food");
        Alert(phone, "tap ToolbarItemSave");
        using (var book = Exported(phone.Do("tap ToolbarItemExport")))
            Assert.Equal(["Call vet", "Buy dog food"], book.Worksheet(1).Column(2).CellsUsed().Skip(1).Select(c => c.GetString()));

        // Deletes "Call vet", the first row, after the confirmation is answered Yes.
        phone.Do("swipe CollectionView1[0]");
        Alert(phone, "answer Yes");
        Assert.Equal("Buy dog food", Assert.Single(Rows(phone, vm => ((NoteViewModel)vm).Notes)).Message);
    }

    [Fact]
    public async Task MessagesFromSettingsFilteredExportedAndScheduledOneCancelled()
    {
        using var phone = await Session.SignInPaidAsync();
        // Creates one sent and one scheduled email message through the app's NotificationService,
        // with notification type 1 from the local JSON list.
        foreach (var status in new[] { MessageStatusEnum.Send, MessageStatusEnum.Schedule })
            Assert.True(await NotificationService.Message(JsonFileService.GetNotificationType(1)!, status, MessageTypeEnum.Email, null!, null!, null!, null!));
        phone.Do("go Settings");
        phone.Do("tap Messages");
        phone.Do("tap ToolbarItemFilter");
        phone.Do("pick PickerStatus Scheduled");
        Assert.Equal("Scheduled", Assert.Single(Rows(phone, vm => ((MessageViewModel)vm).Messages)).MessageStatusNavigation.Name);
        phone.Do("pick PickerStatus All");

        // The sent message in row 0 refuses cancelling. The scheduled message in row 1 is
        // cancelled and then refuses a second cancel with RecordCancel.
        Assert.Contains(AppResources.RecordFinish, Alert(phone, "swipe CollectionView1[0]"));
        phone.Do("swipe CollectionView1[1]");
        Alert(phone, "answer Yes");
        Assert.Contains(AppResources.RecordCancel, Alert(phone, "swipe CollectionView1[1]"));
        using var book = Exported(phone.Do("tap ToolbarItemExport"));
        // After the cancel, the export's first column lists the statuses as "Sent" and
        // "Cancelled".
        Assert.Equal(["Sent", "Cancelled"], book.Worksheet(1).Column(1).CellsUsed().Skip(1).Select(c => c.GetString()));
    }
}
