/*
 * Drives the real Sale, History, Payment and Settings pages through a scripted phone, where each
 * command returns the screen text that follows it. Outcomes are checked both on screen and in the
 * API server's store. Shop signs in and seeds the catalogue straight into the store through Add;
 * the tests then tap, type, pick and answer dialogs. Afterwards they read stock, cash flows, sales
 * and raw stored rows back, using the ids kept in fields, to prove what the pages saved.
 */
extern alias api;
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using DeviceHost;
using Dorrimex.Maui.Resources.Strings;
using NorroLor;
using Newtonsoft.Json;
using Xunit;

namespace Dorrimex.Maui.Tests;

// Point of sale jobs on the real pages, signed in to a paid account. The catalogue rows no page
// of the app creates (service products, packages, vouchers, a discount for services only) are the back office's
// part: put in the stand-in's store. Catalogue on the Sale page: [0] Gift Card, [1] Grooming, [2] Shampoo, [3] Spa Pack.
[Collection("AppState")]
public class PointOfSaleJobTests : IDisposable
{
    /// <summary>
    /// Set by Shop; it stays null if a test fails before signing in, which is why Dispose uses ?.
    /// </summary>
    Phone phone = null!;
    Guid co, loc, shampoo, customer;

    public void Dispose() => phone?.Dispose();

    /// <summary>
    /// Each row is round-tripped through JSON so that the app's model becomes the API's own type of
    /// the same name, reached through the api alias. The store's own serializer settings are used,
    /// and the resulting object is created in the store.
    /// </summary>
    static void Add(object row) => api::Api.ApiServer.Store.Create(
        JsonConvert.DeserializeObject(JsonConvert.SerializeObject(row), api::Api.Store.TypeOf(row.GetType().Name), api::Api.Store.Json)!);

    /// <summary>
    /// Dialogs are answered by their localized button text.
    /// </summary>
    static string Yes => "answer " + AppResources.Yes;
    static string Ok => "answer " + AppResources.OK;

    /// <summary>
    /// Runs the commands in order and returns only the screen after the last one; with no commands
    /// it returns an empty string.
    /// </summary>
    string Do(params string[] commands)
    {
        string s = "";
        foreach (var c in commands) s = phone.Do(c);
        return s;
    }

    /// <summary>
    /// Seeds one shampoo with 5 in stock at the user's location and a grooming service that uses up
    /// one shampoo each time it is sold. Also seeded: a spa pack of three grooming sessions, a gift
    /// card, a cash payment form, an expired discount for services and one customer. The test then
    /// opens the Sale page; the shampoo's barcode is what the scan test feeds in.
    /// </summary>
    async Task Shop(double? packageTax = null)
    {
        phone = await Session.SignInPaidAsync();
        var u = AuthenticationService.AuthenticatedUser;
        (co, loc, shampoo, customer) = (u.Company, u.Location!.Value, Guid.NewGuid(), Guid.NewGuid());
        Guid groom = Guid.NewGuid(), pack = Guid.NewGuid();
        Add(new FormOfPayment { Oid = Guid.NewGuid(), IsActive = true, Company = co, Name = "Cash", FormOfPaymentType = 1 });
        Add(new Product { Oid = shampoo, IsActive = true, Company = co, Name = "Shampoo", Barcode = "7890001", SellPrice = 10, HasStock = true, PriceType = 1 });
        Add(new ProductStock { Oid = Guid.NewGuid(), IsActive = true, Company = co, Product = shampoo, Location = loc, OnHand = 5 });
        Add(new Service { Oid = groom, IsActive = true, Company = co, Name = "Grooming", SellPrice = 40, PriceType = 1 });
        Add(new ServiceProduct { Oid = Guid.NewGuid(), IsActive = true, Company = co, Service = groom, Product = shampoo, Quantity = 1 });
        // Without packageTax the package gets no tax row at all, rather than one at 0%.
        Guid? tax = packageTax == null ? null : Guid.NewGuid();
        if (tax != null) Add(new Tax { Oid = tax.Value, IsActive = true, Company = co, Rate = packageTax.Value });
        Add(new Package { Oid = pack, IsActive = true, Company = co, Name = "Spa Pack", SellPrice = 100, PriceType = 1, Expiry = 1, Tax = tax });
        Add(new PackageService { Oid = Guid.NewGuid(), IsActive = true, Company = co, Package = pack, Service = groom, Session = 3 });
        Add(new Voucher { Oid = Guid.NewGuid(), IsActive = true, Company = co, Name = "Gift Card", SellPrice = 50, PriceType = 1, Expiry = 2 });
        Add(new Discount { Oid = Guid.NewGuid(), IsActive = true, Company = co, Name = "Old", Value = 5, DiscountType = 3, Service = true, Expiry = DateTimeOffset.Now.AddDays(-1) });
        Add(new Customer { Oid = customer, IsActive = true, Company = co, Name = "Ana Lima", Email = "ana@mail.test" });
        Do("go Sale");
    }

    // A new sale through the Sale page: the i-th catalogue row, saved as it opens.
    string NewSale(int row = 2) => Do($"tap CollectionViewItems[{row}]", Yes, "tap ToolbarItemSave", Ok);

    /// <summary>
    /// Single fails unless exactly one stock row exists for the shampoo at this location.
    /// </summary>
    async Task<double?> Stock() => (await WebApiService.Client.GetProductStocksAsync(co, shampoo, loc, false, false, false)).Single().OnHand;

    /// <summary>
    /// Reads raw store rows of one type for this test's company, so rows that no page shows can
    /// still be checked.
    /// </summary>
    List<object> Stored(string type) => api::Api.ApiServer.Store.List(api::Api.Store.TypeOf(type), [new("companyOid", co.ToString())]);

    async Task<ICollection<CashFlow>> CashFlows(Guid sale) => await WebApiService.Client.GetCashFlowsAsync(co, null, null, sale, false, false);

    /// <summary>
    /// Sales are ordered by RecordedOn, so the last one is the sale the page saved most recently.
    /// </summary>
    async Task<Sale> LastSale() => (await WebApiService.Client.GetSalesAsync(co, null, null, null, false, false, true)).OrderBy(s => s.RecordedOn).Last();

    /// <summary>
    /// Two discounts are made through the Settings page, then one sale gets all four kinds of line.
    /// Shampoo is 2 × 10 less 10% = 18, grooming 40 less 5 = 35, the pack 100 and the gift card 50,
    /// together 203.
    /// </summary>
    [Fact]
    public async Task SaleTakesProductServicePackageAndVoucher()
    {
        await Shop();
        foreach (var (name, type, value) in new[] { ("Ten", "Percentage", 10), ("Five", "Amount", 5) })
            Do("go Settings", $"tap \"{AppResources.Discounts}\"", "tap add_white.png", $"type EntryName {name}", $"pick ComboBoxType {type}", $"type NumericEntryValue {value}", "tap ToolbarItemSave", Ok);
        // The Yes answer to the create-sale prompt is needed only for the first line; later taps
        // go straight to the item page because the sale is already open.
        Do("go Sale", "pick ComboBoxCustomer Ana Lima", "tap CollectionViewItems[2]");
        Assert.Contains(AppResources.CreateSaleText, phone.Screen);
        Do(Yes, "type NumericEntryQuantity 2", "pick ComboBoxDiscount Ten");
        Assert.Contains($"TextBlockTotal: \"{18:C}\"", phone.Screen);
        Assert.Contains($"LabelTotal: \"{18:C} {AppResources.Total}\"", Do("tap ToolbarItemSave", Ok));
        // Stock falls from 5 to 3 for the two shampoos, then by one each for the grooming and the
        // pack, since both use up a shampoo through the grooming service.
        Assert.Equal(3, await Stock());

        Do("tap CollectionViewItems[1]", "pick ComboBoxDiscount Five", "tap ToolbarItemSave", Ok);
        Assert.Equal(2, await Stock());
        Do("tap CollectionViewItems[3]", "tap ToolbarItemSave", Ok);
        Assert.Equal(1, await Stock());
        // Selling the pack also stores one PackageCustomer row carrying its 3 sessions.
        Assert.Equal(3, ((dynamic)Assert.Single(Stored("PackageCustomer"))).Session);
        Assert.Contains("LabelItems: \"4 Items\"", Do("tap CollectionViewItems[0]", "type EntryRecipientName Bob", "tap ToolbarItemSave", Ok));
        // The voucher item starts with its whole 50 remaining and with the recipient typed on the
        // item page.
        dynamic voucher = Assert.Single(Stored("VoucherItem"));
        Assert.Equal((50.0, "Bob"), ((double)voucher.Remaining, (string)voucher.RecipientName));
        Assert.Contains($"LabelTotal: \"{203:C} {AppResources.Total}\"", phone.Screen);
        Assert.Equal(customer, (await LastSale()).Customer);
        // Only discounted lines are kept, and Order sorts the tuples by item name. The amount
        // discount gives 5 on grooming, and 10% of 20 gives 2 on shampoo.
        Assert.Equal([("Grooming", 5.0), ("Shampoo", 2.0)], Stored("SaleItem").Select(i => ((string)((dynamic)i).Item, (double)((dynamic)i).Discount)).Where(i => i.Item2 > 0).Order());
    }

    [Fact]
    public async Task TaxIsTakenOnTheWholeLine()
    {
        // Two packs at 100 with 10% tax give TaxRate 20 (the tax amount) and Total 220. The tax is
        // taken on price times quantity, not on one unit, which would give 10.
        await Shop(packageTax: 10);
        Do("tap CollectionViewItems[3]", Yes, "type NumericEntryQuantity 2", "tap ToolbarItemSave", Ok);
        dynamic line = Assert.Single(Stored("SaleItem"));
        Assert.Equal((20.0, 220.0), ((double)line.TaxRate, (double)line.Total));
    }

    [Fact]
    public async Task ItemPageRefusesMissingStaffZeroQuantityAndBadDiscountsAndRecipients()
    {
        // One save lists every error together: zero quantity breaks both ValueMore0 and
        // TotalMore0, and the expired service discount breaks two rules on a product line.
        await Shop();
        Do("tap CollectionViewItems[2]", Yes, "type NumericEntryQuantity 0", "pick ComboBoxDiscount Old");
        // Staff is cleared directly on the combo box, inside phone.Run, so the staff rule is
        // checked as well.
        phone.Run(() => ((Syncfusion.Maui.Inputs.SfComboBox)phone.Find("ComboBoxStaff")).SelectedItem = null);
        string s = Do("tap ToolbarItemSave");
        foreach (var m in new[] { AppResources.StaffRequired, AppResources.ValueMore0, AppResources.TotalMore0, AppResources.DiscountNotAllowed, AppResources.DiscountExpired })
            Assert.Contains(m, s);
        // A voucher with no recipient name and an email that is not valid gets both messages, each
        // prefixed with the recipient label.
        Do(Ok, "back", "tap CollectionViewItems[0]", "type EntryRecipientEmail bob");
        s = Do("tap ToolbarItemSave");
        Assert.Contains(AppResources.Recipient + " - " + AppResources.NameRequired, s);
        Assert.Contains(AppResources.Recipient + " - " + AppResources.EmailNotValid, s);
        Do(Ok, "back");
        // After the refusals, stock is still 5 and no sale line was stored.
        Assert.Equal(5, await Stock());
        Assert.Empty(Stored("SaleItem"));
    }

    [Fact]
    public async Task FindsItemsByTypedTextAndByScannedBarcode()
    {
        await Shop();
        // With three letters typed, all four rows stay listed; with four letters, only shampoo
        // matches.
        Assert.Contains("CollectionViewItems: 4 rows", Do("type EntrySearch Sha"));
        Assert.Matches(@"CollectionViewItems: 1 rows\n\s*\[0\] S \| Shampoo", Do("type EntrySearch Sham"));
        // The search is cleared first so the scan result is checked against a full list.
        Do("type EntrySearch \"\"");
        Assert.Contains("CameraBarcodeReaderView1: camera [scan]", Do("tap \"📸\""));
        // A scan fills the search box with the barcode and filters to the matching product, with
        // no popup.
        string s = Do("scan 7890001");
        Assert.DoesNotContain("popup:", s);
        Assert.Matches(@"EntrySearch \(Search\): ""7890001""\n\s*CollectionViewItems: 1 rows\n\s*\[0\] S \| Shampoo", s);
    }

    [Fact]
    public async Task QuickAddedCustomerIsChosenForTheSale()
    {
        await Shop();
        // The quick-add button saves a customer who can be picked at once, and the sale stores
        // that customer's id.
        Do("tap \"➕\"", "type EntryName Carl Dias", "tap ToolbarItemSave", Ok);
        Do("pick ComboBoxCustomer Carl Dias");
        NewSale();
        Assert.Equal("Carl Dias", (await WebApiService.Client.GetCustomerAsync((await LastSale()).Customer!.Value)).Name);
    }

    [Fact]
    public async Task RemovingAnItemReturnsItsStock()
    {
        await Shop();
        // Shampoo, then grooming, takes stock from 5 to 4 to 3. Removing line [1], the grooming,
        // gives its shampoo back and leaves one line of 10.
        NewSale();
        Do("tap CollectionViewItems[1]", "tap ToolbarItemSave", Ok);
        Assert.Equal(3, await Stock());
        Do("tap LabelItems", "answer " + AppResources.SeeItems);
        Assert.Contains("LabelItems: \"1 Item\"", Do("swipe CollectionView1[1]", Yes, Ok));
        Assert.Equal(4, await Stock());
        Assert.Contains($"LabelTotal: \"{10:C} {AppResources.Total}\"", Do("back"));
    }

    [Fact]
    public async Task PaymentsFinishTheResumedSaleAndCompleteItsAppointment()
    {
        await Shop();
        Guid visit = Guid.NewGuid(), sale = Guid.NewGuid();
        // An open sale with one grooming line of 40 is stored for an appointment, so the page has
        // to resume it from History.
        Add(new Appointment { Oid = visit, IsActive = true, Company = co, Start = DateTimeOffset.Now, End = DateTimeOffset.Now.AddHours(1), AppointmentStatus = 2, Customer = customer });
        Add(new Sale { Oid = sale, IsActive = true, Company = co, Location = loc, Date = DateTimeOffset.Now, SaleStatus = 2, Appointment = visit, Customer = customer });
        Add(new SaleItem { Oid = Guid.NewGuid(), IsActive = true, Company = co, Sale = sale, Item = "Grooming", Price = 40, Quantity = 1, Subtotal = 40, Total = 40 });
        Assert.Contains("LabelItems: \"1 Item\"", Do("tap ToolbarItemHistory", "tap CollectionView1[0]"));
        // Paying 15 of 40 and then trying to finish is refused with SaleLess. A further 30 brings
        // Paid to 45 and shows change of 5.
        Do("tap ToolbarItemPayment", "type NumericEntryValue 15");
        Assert.Contains(AppResources.PaymentFinish, Do("tap CollectionViewPayment[0]"));
        Assert.Contains(AppResources.SaleLess, Do(Ok, "tap ToolbarItemFinish"));
        Assert.Contains($"LabelChangeValue: \"{5:C} {AppResources.Change}\"", Do(Ok, "type NumericEntryValue 30", "tap CollectionViewPayment[0]"));
        Assert.Contains("== " + AppResources.Sale + " ==", Do(Yes));
        var done = (await WebApiService.Client.GetSalesAsync(co, null, null, sale, false, false, true)).Single();
        // Paid keeps the 45 taken, but the single cash flow is the sale's 40, and the linked
        // appointment moves to status 6.
        Assert.Equal((2, 45.0), (done.SaleStatusNavigation.Code, done.Paid!.Value));
        Assert.Equal(40, Assert.Single(await CashFlows(sale)).Value);
        Assert.Equal(6, (await WebApiService.Client.GetAppointmentAsync(visit)).AppointmentStatus);
    }

    [Fact]
    public async Task RecordedPaymentsAreListedAndDeleted()
    {
        await Shop();
        NewSale();
        // A payment of 4 on the 10 shampoo sale is listed. Regex.Escape is needed because the
        // formatted currency can contain characters such as . or $ that are special in a pattern.
        Do("tap ToolbarItemPayment", "type NumericEntryValue 4", "tap CollectionViewPayment[0]", Ok);
        Assert.Matches(@"\[0\] C \| Cash \| " + Regex.Escape($"{4:C}"), Do("tap ToolbarItemPayments"));
        Assert.Contains("CollectionView1: 0 rows", Do("swipe CollectionView1[0]", Yes, Ok));
        // Deleting the payment sets the sale's Paid back to 0.
        Assert.Equal(0, (await LastSale()).Paid);
        Assert.Contains($"LabelPaidValue: \"{0:C} {AppResources.Paid}\"", Do("back"));
    }

    [Fact]
    public async Task ReceiptIsExportedEmailedSharedAndClosed()
    {
        await Shop();
        Do("pick ComboBoxCustomer Ana Lima");
        NewSale();
        // Tapping the payment row with no value typed and answering Yes finishes the sale and
        // opens the receipt page.
        Do("tap ToolbarItemPayment", "tap CollectionViewPayment[0]", Yes);
        // The export reports the file it opens in a "> open:" line, and the PDF path is taken from
        // that line.
        string pdf = Regex.Match(Do("tap ButtonExportReceipt"), @"> open: (\S+\.pdf)").Groups[1].Value;
        using (var doc = UglyToad.PdfPig.PdfDocument.Open(pdf))
            Assert.Contains("Shampoo", string.Join(" ", doc.GetPage(1).GetWords().Select(w => w.Text)));
        // The first send is cancelled at the prompt, which gives EmailRequired. The second prompt
        // comes filled with the customer's email and sends the receipt.
        Do("tap ButtonSendReceiptByEmail");
        Assert.Contains(AppResources.EmailRequired, Do("answer " + AppResources.Cancel));
        Assert.Contains("\"ana@mail.test\" [OK]", Do(Ok, "tap ButtonSendReceiptByEmail"));
        Assert.Contains(AppResources.Sent, Do(Ok));
        // The last notification in the store holds the address and the attached file, whose first
        // four bytes are the PDF signature.
        var mail = api::Api.ApiServer.Store.Notifications.Last();
        Assert.Equal("ana@mail.test", mail.Destination);
        Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(mail.File, 0, 4));
        Assert.Matches(@"> share: .*Receipt\d+\.pdf", Do(Ok, "tap ButtonShare"));
        // Close leaves the receipt and starts an empty sale.
        Assert.Contains("LabelItems: \"0 Items\"", Do("tap ButtonClose"));
    }

    [Fact]
    public async Task VoidingASaleReturnsItsStockAndCancelsItsCashFlow()
    {
        await Shop();
        // Voiding with no items is refused before any sale exists.
        Assert.Contains(AppResources.SaleNoItem, Do("tap ToolbarItemVoid"));
        Do(Ok);
        NewSale();
        Assert.Equal(4, await Stock());
        // Voiding an unpaid sale returns the shampoo, taking stock from 4 back to 5, and sets the
        // sale's status code to 0.
        Assert.Contains(AppResources.CancelSuccess, Do("tap ToolbarItemVoid", Yes));
        Assert.Contains("LabelItems: \"0 Items\"", Do(Ok));
        Assert.Equal(5, await Stock());
        Assert.Equal(0, (await LastSale()).SaleStatusNavigation.Code);

        NewSale();
        // The second sale is paid in full, giving one cash flow of 10, before it is voided;
        // voiding then leaves no cash flow for it.
        Do("tap ToolbarItemPayment", "tap CollectionViewPayment[0]", Yes, "back", "back");
        var paid = (await LastSale()).Oid;
        Assert.Equal(10, Assert.Single(await CashFlows(paid)).Value);
        Do("tap ToolbarItemVoid", Yes);
        Assert.Empty(await CashFlows(paid));
    }

    [Fact]
    public async Task HistoryFiltersCancelsOpenSalesOnlyAndExports()
    {
        await Shop();
        NewSale();
        // One paid and closed sale plus one open grooming sale, so each status filter shows one
        // row and All shows both.
        Do("tap ToolbarItemPayment", "tap CollectionViewPayment[0]", Yes, "tap ButtonClose");
        NewSale(1);
        Do("tap ToolbarItemHistory", "tap ToolbarItemFilter");
        Assert.Matches(@"CollectionView1: 1 rows\n\s*\[0\][^\n]*Paid", Do("pick PickerStatus Paid"));
        // A paid sale cannot be cancelled from History; the open one can, and afterwards it shows
        // as Void.
        Assert.Contains(AppResources.RecordFinish, Do("swipe CollectionView1[0]"));
        Assert.Matches(@"CollectionView1: 1 rows\n\s*\[0\][^\n]*Open", Do(Ok, "pick PickerStatus Open"));
        Assert.Contains(AppResources.CancelSuccess, Do("swipe CollectionView1[0]", Yes));
        Assert.Matches(@"\[1\][^\n]*Void", Do(Ok, "pick PickerStatus All"));
        // The export holds a header plus the two sales, 3 rows.
        using var book = new XLWorkbook(Regex.Match(Do("tap ToolbarItemExport"), @"> open: (\S+\.xlsx)").Groups[1].Value);
        Assert.Equal(3, book.Worksheet(1).LastRowUsed()!.RowNumber());
        // An end 40 days back falls before the start, and a 50-day span from the start to today is
        // too long.
        Assert.Contains(AppResources.PeriodEndLess, Do($"date DatePickerEnd {DateTime.Today.AddDays(-40):yyyy-MM-dd}"));
        Assert.Contains(AppResources.PeriodNotGreater, Do(Ok, $"date DatePickerStart {DateTime.Today.AddDays(-50):yyyy-MM-dd}", $"date DatePickerEnd {DateTime.Today:yyyy-MM-dd}"));
    }
}
