/*
 * Drives the app through Phone commands and checks the home, calendar and history pages against
 * the text screens those commands return. Each test first calls StartAsync, which signs in on a
 * paid account and creates the service Bath and the customer Bob. The test then seeds bookings,
 * notification settings and staff straight through the view models before it opens pages by
 * command. Book, Notify and NewStaff all stamp records with the signed-in user's company, and
 * Messages reads back what the messages page lists for one appointment. The AppState collection
 * keeps these tests from running in parallel with the other tests in that collection, because they
 * share app state.
 */
extern alias api;
using ClosedXML.Excel;
using DeviceHost;
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui.Views.Appointment;
using NorroLor;
using Xunit;

namespace Dorrimex.Maui.Tests;

// Home and calendar jobs on the device, signed in to a paid account.
[Collection("AppState")]
public class CalendarJobTests
{
    /// <summary>
    /// Static fields are set once, when the class is first used, so every test in a run shares
    /// these dates; the Tokyo test takes its own date after it changes TZ.
    /// </summary>
    static readonly DateTime Today = DateTime.Today, Tomorrow = Today.AddDays(1);
    /// <summary>
    /// Tomorrow as yyyy-MM-dd, the form in which the screen prints calendar appointments and in
    /// which a tap on Schedule1 gives a time.
    /// </summary>
    static readonly string Day = $"{Tomorrow:yyyy-MM-dd}";
    Phone phone = null!;
    AuthenticationResponseDTO user = null!;
    Service bath = null!;
    Customer bob = null!;

    // A service and and a customer who takes e-mails.
    async Task StartAsync()
    {
        phone = await Session.SignInPaidAsync();
        user = AuthenticationService.AuthenticatedUser;
        await new ServiceDetailViewModel().New(bath = new Service { Oid = Guid.NewGuid(), Company = user.Company, Name = "Bath" });
        await new CustomerDetailViewModel().New(bob = new Customer { Oid = Guid.NewGuid(), Company = user.Company, Name = "Bob", Email = "bob@mail.test", MessageType = 2 });
    }

    /// <summary>
    /// Each booking lasts 30 minutes, and DateUtc gets the same local start. The status is an index
    /// into JsonFileService.GetAppointmentStatus, 0 by default; the filter tests book with 1 and
    /// expect those bookings under Confirmed.
    /// </summary>
    Task<bool> Book(DateTime start, Guid staff, int status = 0) => new AppointmentDetailViewModel().New(new Appointment
    {
        Oid = Guid.NewGuid(), Company = user.Company, Start = start, End = start.AddMinutes(30), DateUtc = start, Customer = bob.Oid, Service = bath.Oid,
        Staff = staff, AppointmentStatus = JsonFileService.GetAppointmentStatus(status)!.Oid, Location = user.Location!.Value
    });

    /// <summary>
    /// MessageType 2 is the same type Bob has, and the cancel test expects the body to reach him as
    /// "Hi Bob".
    /// </summary>
    Task<bool> Notify(NotificationTypeEnum type) => new NotificationSettingsMessageViewModel().New(new NotificationSetting
    {
        Oid = Guid.NewGuid(), Company = user.Company, NotificationType = (int)type, MessageType = 2, IsEnabled = true, Subject = type.ToString(), Body = "Hi Customer_Name"
    });

    async Task<Staff> NewStaff(string name, string email, bool vacation = false)
    {
        var staff = new Staff { Oid = Guid.NewGuid(), Company = user.Company, Name = name, Email = email, AllSchedules = false, HasVacation = vacation,
            Location = user.Location, Password = UserHelper.GenerateHash("secret2", "<PASSWORD_SALT>") };
        // The record carries the hashed password, and New also gets the plain one; the calendar
        // test then signs in as this staff member with secret2.
        await new StaffDetailViewModel { Staff = staff }.New(staff, "secret2");
        return staff;
    }

    // What the messages page lists for an appointment: (notification type, message status).
    async Task<List<(string, string)>> Messages(Guid appointment)
    {
        var vm = new MessageViewModel();
        // Only messages from today to tomorrow are read, which covers every booking these tests
        // check.
        await vm.GetData(Today, Tomorrow);
        return vm.Messages.Where(m => m.Appointment == appointment).Select(m => (m.NotificationTypeNavigation.Name, m.MessageStatusNavigation.Name)).ToList();
    }

    [Fact]
    public async Task HomeCountsTodayShowsTheNextAppointmentAndOpensTheCalendar()
    {
        await StartAsync();
        using var _ = phone;
        // Today.AddMinutes(1439) is 23:59 today, so it still counts as today and stays ahead of
        // the clock; the 9:00 booking tomorrow must not be counted.
        await Book(Today.AddMinutes(1439), user.Oid);
        await Book(Tomorrow.AddHours(9), user.Oid);
        var screen = phone.Do("tap ToolbarItemRefresh");
        Assert.Contains("LabelTotalAppointmentsToday: \"1\"", screen);
        Assert.Contains($"LabelNextAppointment: \"{Today.AddMinutes(1439).ToShortTimeString()} | Bob\"", screen);
        phone.Do("tap LabelNextAppointment");
        Assert.IsType<CalendarPage>(phone.Page);
    }

    [Fact]
    public async Task CalendarShowsFromTodayFiltersByStatusAndStaffAndOthersSeeOnlyTheirOwn()
    {
        await StartAsync();
        string email = $"{Guid.NewGuid():N}@shop.test";
        var sam = await NewStaff("Sam", email);
        // Today.AddHours(-15) is 09:00 yesterday, so a calendar that starts from today must hide
        // it.
        await Book(Today.AddHours(-15), user.Oid);
        await Book(Tomorrow.AddHours(9), user.Oid);
        await Book(Tomorrow.AddHours(10), sam.Oid, 1);
        // Ann is the name the screen shows for the signed-in user, who is also the staff member on
        // these bookings.
        string ann = $"{Day} 09:00-09:30 Ann | Bath | Bob", sams = $"{Day} 10:00-10:30 Sam | Bath | Bob";
        string screen;
        using (phone)
        {
            screen = phone.Do("go Calendar");
            Assert.Contains(ann, screen);
            Assert.Contains(sams, screen);
            Assert.DoesNotContain($"{Today.AddHours(-15):yyyy-MM-dd}", screen);
            phone.Do("tap ToolbarItemFilter");
            screen = phone.Do("pick PickerStatus Confirmed");
            Assert.Contains(sams, screen);
            Assert.DoesNotContain(ann, screen);
            phone.Do("pick PickerStatus " + AppResources.All);
            screen = phone.Do("pick PickerStaff Ann");
            Assert.Contains(ann, screen);
            Assert.DoesNotContain(sams, screen);
        }

        // Sam, without AllSchedules, signs in on his own phone.
        using var other = new Phone();
        other.Do("type EntryEmail " + email);
        other.Do("type EntryPassword secret2");
        other.Do("tap ButtonSignIn");
        screen = other.Do("go Calendar");
        Assert.Contains(sams, screen);
        Assert.DoesNotContain(ann, screen);
    }

    [Fact]
    public async Task BookingOnAnEmptySlotLoadsTheCustomersPetsPostsAuditsAndSchedulesTheReminder()
    {
        await StartAsync();
        using var _ = phone;
        user.Settings.Audit = true;
        await new PetDetailViewModel().New(new Pet { Oid = Guid.NewGuid(), Company = user.Company, Name = "Rex", Customer = bob.Oid });
        await Notify(NotificationTypeEnum.Reminder);
        phone.Do("go Calendar");
        // Before a customer is picked, the pet box offers nothing; picking Bob loads his pet Rex.
        Assert.Contains("ComboBoxPet (Pet): \"\" (pick: )", phone.Do($"tap Schedule1 {Day} 10:00"));
        Assert.Contains("ComboBoxPet (Pet): \"\" (pick: Rex)", phone.Do("pick ComboBoxCustomer Bob"));
        phone.Do("pick ComboBoxPet Rex");
        // Typing "ba" must resolve to Bath, since the saved appointment shows Bath.
        phone.Do("type ComboBoxService ba");
        phone.Do("pick ComboBoxDuration 1 hour");
        phone.Do("pick ComboBoxReminder 1 hour");
        Assert.Contains(AppResources.SaveSuccess, phone.Do("tap ToolbarItemSave"));
        // The one-hour duration moves the end from 10:30 to 11:00.
        Assert.Contains($"{Day} 10:00-11:00 Ann | Bath | Bob", phone.Do("answer OK"));

        var saved = Assert.Single(((CalendarViewModel)phone.Page.BindingContext).AllAppointments);
        Assert.Equal(("Rex", "Pending"), (saved.PetNavigation.Name, saved.AppointmentStatusNavigation.Name));
        var audits = new AuditViewModel();
        await audits.GetData(Today, Tomorrow);
        Assert.Contains(audits.Audits, a => a.ObjectOid == saved.Oid && a.Entity == AppResources.Appointment);
        Assert.Equal([("Reminder", "Scheduled")], await Messages(saved.Oid));
    }

    [Fact]
    public async Task BookingRefusesUnknownServiceNoCustomerStaffOnVacationAndHoursOutsideTheLocation()
    {
        await StartAsync();
        using var _ = phone;
        var val = await NewStaff("Val", $"{Guid.NewGuid():N}@shop.test", vacation: true);
        // Val is on vacation from tomorrow for a week, which covers the 20:00 slot that is tapped
        // below.
        InMemoryDataService.Vacations = [new Vacation { Oid = Guid.NewGuid(), Company = user.Company, Staff = val.Oid, Start = Tomorrow, End = Tomorrow.AddDays(7) }];
        // The location opens 9:00-17:00 every day, as sign-in loads it once the company page has set its hours.
        var location = user.Locations.First().LocationNavigation;
        // Every nullable DateTimeOffset property gets 9:00 today if its name starts with Start,
        // and 17:00 otherwise, so each day opens 9:00-17:00.
        foreach (var p in typeof(NorroLor.Location).GetProperties().Where(p => p.PropertyType == typeof(DateTimeOffset?)))
            p.SetValue(location, new DateTimeOffset(Today.AddHours(p.Name.StartsWith("Start") ? 9 : 17)));
        phone.Do("go Calendar");
        phone.Do($"tap Schedule1 {Day} 20:00");
        phone.Do("type ComboBoxService Zzz");
        phone.Do("pick ComboBoxStaff Val");
        var screen = phone.Do("tap ToolbarItemSave");
        foreach (var message in new[] { AppResources.ServiceRequired, AppResources.CustomerRequired, AppResources.StaffVacation })
            Assert.Contains(message, screen);
        // While the service, customer and vacation errors are shown, the out-of-hours check must
        // not be reported; it comes up only once those pass.
        Assert.DoesNotContain(AppResources.OutHourLocation, screen);

        phone.Do("answer OK");
        phone.Do("pick ComboBoxStaff Ann");
        phone.Do("pick ComboBoxCustomer Bob");
        phone.Do("pick ComboBoxService Bath");
        Assert.Contains($"alert: Dorrimex | {AppResources.OutHourLocation} [OK]", phone.Do("tap ToolbarItemSave"));
        phone.Do("answer OK");
        Assert.IsType<AppointmentDetailPage>(phone.Page);
    }

    [Fact]
    public async Task EditingReschedulesThenCancelsWithAReasonNotifyingTheCustomer()
    {
        await StartAsync();
        using var _ = phone;
        await Book(Tomorrow.AddHours(10), user.Oid);
        await Notify(NotificationTypeEnum.AppointmentUpdated);
        await Notify(NotificationTypeEnum.AppointmentCanceled);
        var sick = new CancellationReason { Oid = Guid.NewGuid(), Company = user.Company, Name = "Sick" };
        await new CancellationReasonDetailViewModel().New(sick);
        phone.Do("go Calendar");
        // A tap at 10:05 lands inside the 10:00-10:30 booking, so it opens that booking, titled
        // with the customer's name.
        Assert.Contains("== Bob ==", phone.Do($"tap Schedule1 {Day} 10:05"));
        phone.Do("time TimePickerStart 11:00");
        phone.Do("tap ToolbarItemSave");
        Assert.Contains($"{Day} 11:00-11:30 Ann | Bath | Bob", phone.Do("answer OK"));

        phone.Do($"tap Schedule1 {Day} 11:05");
        phone.Do("pick ComboBoxStatus Cancelled");
        Assert.Contains($"alert: Dorrimex | {AppResources.CancellationReasonRequired} [OK]", phone.Do("tap ToolbarItemSave"));
        phone.Do("answer OK");
        phone.Do("pick ComboBoxCancellationReason Sick");
        Assert.Contains(AppResources.SaveSuccess, phone.Do("tap ToolbarItemSave"));
        phone.Do("answer OK");

        var saved = Assert.Single(((CalendarViewModel)phone.Page.BindingContext).AllAppointments);
        Assert.Equal(("Cancelled", sick.Oid), (saved.AppointmentStatusNavigation.Name, saved.CancellationReason));
        Assert.Equal([("Appointment updated", "Sent"), ("Appointment cancelled", "Sent")], await Messages(saved.Oid));
        Assert.Contains(api::Api.ApiServer.Store.Notifications, n => n.Destination == bob.Email && n.Detail == "AppointmentCanceled" && n.Detail1 == "Hi Bob");
    }

    [Fact]
    public async Task SavingAnUnchangedAppointmentAwayFromUtcKeepsItsTimeLengthAndAllDayAndSendsNoNotice()
    {
        string? zone = Environment.GetEnvironmentVariable("TZ");
        // Tokyo is ahead of UTC, so local and UTC times differ. ClearCachedData makes
        // TimeZoneInfo.Local read TZ again, and the finally block restores both.
        Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
        TimeZoneInfo.ClearCachedData();
        try
        {
            await StartAsync();
            using var _ = phone;
            // The date is read again here, because the static Tomorrow was fixed under the
            // previous zone.
            var tomorrow = DateTime.Today.AddDays(1);
            string day = $"{tomorrow:yyyy-MM-dd}";
            await Book(tomorrow.AddHours(10), user.Oid);
            await Notify(NotificationTypeEnum.AppointmentUpdated);
            int Updates() => api::Api.ApiServer.Store.Notifications.Count(n => n.Detail == "AppointmentUpdated");
            int updates = Updates();
            phone.Do("go Calendar");
            phone.Do($"tap Schedule1 {day} 10:05");
            phone.Do("tap ToolbarItemSave");
            Assert.Contains($"{day} 10:00-10:30 Ann | Bath | Bob", phone.Do("answer OK"));
            // Saving without changes must add no AppointmentUpdated notice.
            Assert.Equal(updates, Updates());

            // An all-day appointment opens as all day, so saving it again keeps its end.
            Assert.Contains("\"30 minutes\"", phone.Do($"tap Schedule1 {day} 10:05"));
            phone.Do("pick ComboBoxDuration \"All day\"");
            phone.Do("tap ToolbarItemSave");
            phone.Do("answer OK");
            Assert.Contains("\"All day\"", phone.Do($"tap Schedule1 {day} 10:05"));
            phone.Do("tap ToolbarItemSave");
            // All day keeps the 10:00 start and ends at 23:59 on the same day.
            Assert.Contains($"{day} 10:00-23:59 Ann | Bath | Bob", phone.Do("answer OK"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public async Task QuickAddedCustomerCanBeChosenOnTheBookingPage()
    {
        await StartAsync();
        using var _ = phone;
        phone.Do("go Calendar");
        // Numbers like #5 follow the order in which the screen names elements that have no
        // StyleId, so this tap moves to another element if the page layout changes.
        phone.Do("tap #5");
        phone.Do("tap ➕");
        phone.Do("type EntryName Cleo");
        phone.Do("tap ToolbarItemSave");
        var screen = phone.Do("answer OK");
        Assert.IsType<AppointmentDetailPage>(phone.Page);
        Assert.Contains("ComboBoxCustomer (Customer): \"\" (pick: Bob, Cleo)", screen);
        // The quick-add form stores the customer with no birthday.
        Assert.Null((await WebApiService.Client.GetCustomersAsync(user.Company)).Single(c => c.Name == "Cleo").Birthday);
    }

    [Fact]
    public async Task HistoryListsThePeriodFiltersByStatusRefusesBadPeriodsAndExports()
    {
        await StartAsync();
        using var _ = phone;
        await Book(Today.AddHours(8), user.Oid);
        await Book(Today.AddHours(9), user.Oid, 1);
        await Book(Today.AddDays(-60), user.Oid, 1);
        phone.Do("go Calendar");
        // Only the two bookings today fall in the default period; the one from 60 days ago does
        // not.
        Assert.Contains("CollectionView1: 2 rows", phone.Do("tap ToolbarItemHistory"));
        phone.Do("tap ToolbarItemFilter");
        Assert.Contains("CollectionView1: 1 rows", phone.Do("pick PickerStatus Confirmed"));
        // A start 50 days back is refused with PeriodNotGreater, and a start of tomorrow, after
        // the end, is refused with PeriodEndLess.
        Assert.Contains(AppResources.PeriodNotGreater, phone.Do($"date DatePickerStart {Today.AddDays(-50):yyyy-MM-dd}"));
        phone.Do("answer OK");
        Assert.Contains(AppResources.PeriodEndLess, phone.Do($"date DatePickerStart {Day}"));
        phone.Do("answer OK");

        // The export logs "> open: " and the path; [8..] drops that 8-character prefix.
        var file = phone.Do("tap ToolbarItemExport").Split('\n').Single(l => l.StartsWith("> open: "))[8..];
        using var book = new XLWorkbook(file);
        // A1:C2 holds the headers and the single Confirmed row, read row by row.
        Assert.Equal(["Status", "Customer", "Staff", "Confirmed", "Bob", "Ann"], book.Worksheet(1).Range("A1:C2").Cells().Select(c => c.GetString()));
        // A last used row of 2 shows that only the filtered row was exported.
        Assert.Equal(2, book.Worksheet(1).LastRowUsed()!.RowNumber());
    }
}
