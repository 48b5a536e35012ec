/*
 * Checks each entry of the Reports menu against data seeded through the app's own view models
 * rather than the UI. Figures are read off the screen text and off the workbooks the Export button
 * writes. The helpers create customers, payment forms, finished sales and expenses for the
 * signed-in user's company and location. They read that user from AuthenticationService, so each
 * test signs in to a paid account before seeding.
 */
using ClosedXML.Excel;
using DeviceHost;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using NorroLor;
using Xunit;

namespace Dorrimex.Maui.Tests;

// The Reports menu: each report computes its figures from what the app stored (seeded through the app's own view
// models) for the chosen period, and shows them on the device.
[Collection("AppState")]
public class ReportJobTests
{
    /// <summary>
    /// Read anew on each use, so a later sign-in is picked up.
    /// </summary>
    static AuthenticationResponseDTO U => AuthenticationService.AuthenticatedUser;

    // Opens a Reports menu entry, returns its screen and goes back to the menu.
    static string Open(Phone phone, string entry)
    {
        // The back step returns to the menu so the next call can tap another entry.
        string screen = phone.Do($"tap \"{entry}\"");
        phone.Do("back");
        return screen;
    }

    // Taps Export and returns the rows of the sheet it opened.
    static List<string> Export(Phone phone)
    {
        // The "> open: " prefix is 8 characters long, so [8..] leaves the path; Single fails if
        // the export opened no file or more than one.
        using var book = new XLWorkbook(phone.Do("tap ToolbarItemExport").Split('\n').Single(l => l.StartsWith("> open: "))[8..]);
        // Each used row becomes one comma-joined string of its cells as text, with numbers
        // unformatted, such as 40 or 12.5.
        return book.Worksheet(1).RowsUsed().Select(r => string.Join(",", r.Cells().Select(c => c.GetString()))).ToList();
    }

    static async Task<Customer> NewCustomer(string name)
    {
        var c = new Customer { Oid = Guid.NewGuid(), Company = U.Company, Name = name };
        await new CustomerDetailViewModel().New(c);
        return c;
    }

    static async Task<FormOfPayment> NewFormOfPayment(string name)
    {
        var f = new FormOfPayment { Oid = Guid.NewGuid(), Company = U.Company, Name = name };
        await new FormOfPaymentDetailViewModel().New(f);
        return f;
    }

    // A finished sale as the point of sale stores it: the sale, its lines, the payment and its cash flow.
    static async Task Sell(Customer? customer, FormOfPayment pay, params SaleItem[] lines)
    {
        // The sale is stored with status code 2 and fully paid, its Total being the sum of the
        // line totals.
        var sale = new Sale { Oid = Guid.NewGuid(), Company = U.Company, Location = U.Location, Customer = customer?.Oid, Date = DateTimeOffset.Now, Total = lines.Sum(l => l.Total), SaleStatus = JsonFileService.GetSaleStatus(2).Oid };
        sale.Paid = sale.Total;
        await new PointOfSaleViewModel().New(sale);
        foreach (var line in lines)
        {
            (line.Oid, line.Company, line.Sale, line.Staff) = (Guid.NewGuid(), U.Company, sale.Oid, U.Oid);
            await new PointOfSaleNewItemViewModel().New(line);
        }
        // One payment covers the whole total, followed by a cash-flow entry for the same amount
        // under code 0, the sale code.
        await PointOfSaleFinishViewModel.AddPayment(new SalePayment { Oid = Guid.NewGuid(), Company = U.Company, Sale = sale.Oid, FormOfPayment = pay.Oid, Value = sale.Total.Value });
        await PointOfSaleService.CashFlow(sale.Oid, 0, sale.Total);
    }

    static async Task<Expense> NewExpense(double value)
    {
        // Expenses start with status code 1 and are dated today so they fall inside the default
        // period.
        var e = new Expense { Oid = Guid.NewGuid(), Company = U.Company, Location = U.Location, Description = "Rent", Date = DateTimeOffset.Now, DueDate = DateTimeOffset.Now, Value = value, ExpenseStatus = JsonFileService.GetExpenseStatus(1).Oid, ExpenseCategory = 1 };
        await new ExpenseDetailViewModel().New(e, null, null);
        return e;
    }

    [Fact]
    public async Task AppointmentReportsCountThePeriodsAppointments()
    {
        using var phone = await Session.SignInPaidAsync();
        var now = DateTimeOffset.Now;
        Customer bob = await NewCustomer("Bob"), eve = await NewCustomer("Eve");
        var bath = new Service { Oid = Guid.NewGuid(), Company = U.Company, Name = "Bath" };
        await new ServiceDetailViewModel().New(bath);
        // Two appointments are today, with status codes 1 and 0, and one is a month back, outside
        // the default period.
        foreach (var (customer, status, start) in new[] { (bob, 1, now), (eve, 0, now), (bob, 1, now.AddMonths(-1)) })
            await new AppointmentDetailViewModel().New(new Appointment { Oid = Guid.NewGuid(), Company = U.Company, Location = U.Location.Value, Customer = customer.Oid, Service = bath.Oid, Staff = U.Oid, AppointmentStatus = JsonFileService.GetAppointmentStatus(status).Oid, Start = start, End = start.AddHours(1) });

        phone.Do("go Reports");
        // Worked counts: 2 today; one Pending and one Confirmed; 2 for the month and the day; 1
        // per customer, since the older visit is left out; all for the same service and staff.
        Assert.Contains("LabelTotalAppointmentsToday: \"2\"", Open(phone, AppResources.Dashboard));
        Assert.Contains("Total: Pending=1, Confirmed=1", Open(phone, AppResources.AppointmentStatus));
        Assert.Contains($"Total: {now.Month}=2", Open(phone, AppResources.AppointmentMonth));
        Assert.Contains($"Total: {now:d}=2", Open(phone, AppResources.AppointmentDay));
        Assert.Contains("Total: Eve=1, Bob=1", Open(phone, AppResources.CustomerAppointment));
        Assert.Contains("Total: Bath=2", Open(phone, AppResources.ServiceAppointment));
        Assert.Contains("Total: Ann=2", Open(phone, AppResources.StaffAppointment));
    }

    [Fact]
    public async Task SaleReportsSumThePeriodsSalesAndPayments()
    {
        using var phone = await Session.SignInPaidAsync();
        var bob = await NewCustomer("Bob");
        FormOfPayment cash = await NewFormOfPayment("Cash"), card = await NewFormOfPayment("Card");
        var bath = new Service { Oid = Guid.NewGuid(), Company = U.Company, Name = "Bath" };
        await new ServiceDetailViewModel().New(bath);
        var soap = new Product { Oid = Guid.NewGuid(), Company = U.Company, Name = "Soap" };
        await new ProductDetailViewModel().New(soap);
        // Two sales: 30 of bath plus 10 of soap paid in cash for a customer, and 20 of soap paid
        // by card with no customer, 60 in all.
        await Sell(bob, cash, new SaleItem { Service = bath.Oid, Item = "Bath", Quantity = 1, Total = 30 }, new SaleItem { Product = soap.Oid, Item = "Soap", Quantity = 2, Total = 10 });
        await Sell(null, card, new SaleItem { Product = soap.Oid, Item = "Soap", Quantity = 4, Total = 20 });

        phone.Do("go Reports");
        Assert.Contains($"Total: {DateTime.Now.Month}=60", Open(phone, AppResources.SaleMonth));
        Assert.Contains($"Total: {DateTime.Now:d}=60", Open(phone, AppResources.SaleDay));
        // The customer report lists only the named customer's 40, and soap totals 10 + 20 = 30.
        Assert.Contains("Total: Bob=40", Open(phone, AppResources.CustomerSale));
        Assert.Contains("Total: Bath=30", Open(phone, AppResources.ServiceSale));
        Assert.Contains("Total: Soap=30", Open(phone, AppResources.ProductSale));
        Assert.Contains("Total: Ann=60", Open(phone, AppResources.StaffSale));

        string screen = phone.Do($"tap \"{AppResources.FormOfPaymentSummary}\"");
        // Each payment form has one payment, so average equals total (cash 40, card 20); the
        // export keeps the same order with plain numbers.
        Assert.Contains($"Cash | {AppResources.Average} | {40:C} | {AppResources.Quantity} | 1 | {AppResources.Total} | {40:C}", screen);
        Assert.Contains($"Card | {AppResources.Average} | {20:C}", screen);
        Assert.Equal(["FormOfPayment,Total,Quantity,Average", "Cash,40,1,40", "Card,20,1,20"], Export(phone));
    }

    [Fact]
    public async Task ExpenseAndTaskSummariesGroupByStatus()
    {
        using var phone = await Session.SignInPaidAsync();
        // Expenses of 7, 12.5 and 3 with only 12.5 finished give Pending 7 + 3 = 10 and Paid 12.5.
        // Tasks with status codes 0, 0 and 1 give New 2 and Completed 1.
        await NewExpense(7);
        await ExpenseViewModel.Finish(await NewExpense(12.5));
        await NewExpense(3);
        foreach (int status in new[] { 0, 0, 1 })
            await new TaskDetailViewModel().New(new TaskStaff { Oid = Guid.NewGuid(), Company = U.Company, Description = "Call", Start = DateTimeOffset.Now, TaskStatus = JsonFileService.GetTaskStatus(status).Oid });

        phone.Do("go Reports");
        Assert.Contains("Total: Pending=10, Paid=12.5", Open(phone, AppResources.ExpenseSummary));
        Assert.Contains("Total: New=2, Completed=1", Open(phone, AppResources.TaskSummary));
    }

    // Sales post cash-flow code 0 and paid expenses code 3; the page totals the expenses and shows their negative.
    [Fact]
    public async Task CashFlowTotalsThePaidExpenses()
    {
        using var phone = await Session.SignInPaidAsync();
        await Sell(null, await NewFormOfPayment("Cash"), new SaleItem { Item = "Bath", Quantity = 1, Total = 40 });
        await ExpenseViewModel.Finish(await NewExpense(12.5));

        phone.Do("go Reports");
        // The 40 sale shows only in the export, while LabelTotal shows just the negated expense
        // sum.
        string screen = phone.Do($"tap \"{AppResources.CashFlow}\"");
        Assert.Contains($"LabelExpense: \"{12.5:C}\"", screen);
        Assert.Contains($"LabelTotal: \"{-12.5:C}\"", screen);
        Assert.Equal(["Type,Value,Date", $"Sale,40,{DateTime.Now:d}", $"Expense,12.5,{DateTime.Now:d}"], Export(phone));
    }

    [Fact]
    public async Task AuditTrailListsAuditedChangesByEntityOnlyWhenAuditIsOn()
    {
        using var phone = await Session.SignInPaidAsync();
        phone.Do("go Reports");
        // With audit off, the page shows an alert instead of rows, and the alert must be answered
        // before going back.
        Assert.Contains(AppResources.AuditNotActive, phone.Do($"tap \"{AppResources.Audit}\""));
        phone.Do("answer " + AppResources.OK);
        phone.Do("back");

        // Audit switched on in the settings, as the calendar settings page saves it, then signed in again.
        var setting = await CalendarSettingsViewModel.GetSetting();
        setting.Audit = true;
        await CalendarSettingsViewModel.UpdateSettings(setting);
        // The changes below are made after the new sign-in, so they are the ones audited.
        await SignInViewModel.Authenticate(U.Email, U.Password);
        await NewCustomer("Bob");
        await ExpenseViewModel.Finish(await NewExpense(12.5));
        await ExpenseDetailViewModel.Update(await NewExpense(3));

        string screen = phone.Do($"tap \"{AppResources.Audit}\"");
        // Four audited changes: the customer insert plus three expense rows. Filtering to expenses
        // leaves those three, and the export lists them as two inserts and one update, so the
        // export follows the filter.
        Assert.Contains("CollectionView1: 4 rows", screen);
        Assert.DoesNotContain(AppResources.AuditNotActive, screen);
        phone.Do("tap ToolbarItemFilter");
        Assert.Contains("CollectionView1: 3 rows", phone.Do("pick PickerEntity " + AppResources.Expense));
        Assert.Equal(["User,Entity,Event,Date", .. new[] { "Insert", "Insert", "Update" }.Select(e => $"Ann,Expense,{e},{DateTime.Now:d}")], Export(phone));
    }

    [Fact]
    public async Task PeriodRulesShowTheirMessagesOnEveryReport()
    {
        using var phone = await Session.SignInPaidAsync();
        phone.Do("go Reports");
        // Each report's period starts on the first of the month. An end up to 45 days after that
        // is accepted, 46 days is rejected, and any end before the start is rejected.
        var first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        foreach (string entry in new[] { AppResources.AppointmentStatus, AppResources.AppointmentMonth, AppResources.AppointmentDay, AppResources.SaleMonth, AppResources.SaleDay,
            AppResources.CustomerAppointment, AppResources.CustomerSale, AppResources.ServiceAppointment, AppResources.ServiceSale, AppResources.ProductSale,
            AppResources.StaffAppointment, AppResources.StaffSale, AppResources.ExpenseSummary, AppResources.TaskSummary, AppResources.FormOfPaymentSummary, AppResources.CashFlow, AppResources.Audit })
        {
            // The audit entry opens with the not-active alert here, and the alert is dismissed
            // before the filter is reached.
            if (phone.Do($"tap \"{entry}\"").Contains(AppResources.AuditNotActive))
                phone.Do("answer " + AppResources.OK);
            phone.Do("tap ToolbarItemFilter");
            Assert.Contains(AppResources.PeriodEndLess, phone.Do($"date DatePickerEnd {first.AddDays(-1):yyyy-MM-dd}"));
            phone.Do("answer " + AppResources.OK);
            Assert.Contains(AppResources.PeriodNotGreater, phone.Do($"date DatePickerEnd {first.AddDays(46):yyyy-MM-dd}"));
            phone.Do("answer " + AppResources.OK);
            // The 45-day end raises no alert at all.
            Assert.DoesNotContain("alert:", phone.Do($"date DatePickerEnd {first.AddDays(45):yyyy-MM-dd}"));
            phone.Do("back");
        }
    }
}
