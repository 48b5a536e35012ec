/*
 * Tests the Settings menu's jobs as the signed-in owner of a paid account: company details and
 * hours, account closing, calendar settings, staff, roles, notification templates and the About
 * links. Tests open a Settings entry with `OpenAsync`, drive it with text commands and check both
 * the screen and server state. Server state is read through `WebApiService`, view-model helpers,
 * or the test API server's store reached through the `api` alias. Some data is created without the
 * UI through `NewRoleAsync` and `NewStaffAsync`. Staff and role tests sign in a second `Phone` as
 * the new staff member to check what the app then allows.
 */
extern alias api;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using DeviceHost;
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui.Views.Security;
using NorroLor;
using Xunit;
using static Dorrimex.Maui.Resources.Strings.AppResources;

namespace Dorrimex.Maui.Tests;

// The Settings menu's jobs, driven on the device as a signed-in owner of a paid account.
[Collection("AppState")]
public class SettingsJobTests
{
    /// <summary>
    /// The caller owns the returned phone and must dispose it.
    /// </summary>
    static async Task<Phone> OpenAsync(string entry)
    {
        var phone = await Session.SignInPaidAsync();
        phone.Do("go Settings");
        phone.Do($"tap \"{entry}\"");
        return phone;
    }

    /// <summary>
    /// Builds the tap command for the first unnamed add button on screen, for use with `phone.Do`.
    /// </summary>
    static string Add(Phone phone) => "tap " + Regex.Match(phone.Screen, @"(#\d+): ""add_white.png""").Groups[1].Value;

    /// <summary>
    /// Requires the save-success alert, closes it with OK and returns the screen left behind.
    /// </summary>
    static string Saved(Phone phone, string command)
    {
        string screen = phone.Do(command);
        Assert.Contains(SaveSuccess, screen);
        return phone.Do("answer OK");
    }

    static async Task<Guid> NewRoleAsync(string name)
    {
        var role = new Role { Oid = Guid.NewGuid(), Company = AuthenticationService.AuthenticatedUser.Company, Name = name };
        // Creates the role through the role view model's `New`, without opening its page.
        await new RoleDetailViewModel().New(role);
        return role.Oid;
    }

    // Points the app at another server address, as WebApiService reads it when it builds its client.
    static void Connect(string? url)
    {
        // Setting the variable to null removes it, so passing the earlier value of null restores
        // that state.
        Environment.SetEnvironmentVariable("API_BASE_URL", url);
        // Clears the cached private static client through reflection so the next API call builds a
        // client with the new address.
        typeof(WebApiService).GetProperty("NorroLorClient", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, null);
    }

    static Phone SignIn(string email, string password)
    {
        var phone = new Phone();
        phone.Do("type EntryEmail " + email);
        phone.Do("type EntryPassword " + password);
        phone.Do("tap ButtonSignIn");
        Assert.IsType<MainPage>(phone.Page);
        return phone;
    }

    // A staff member as StaffDetailPage adds one (the view model sends the password to the staff's e-mail).
    static Task NewStaffAsync(string name, string email, Guid? role, string password)
    {
        var page = new StaffDetailViewModel { Staff = new Staff
        {
            Oid = Guid.NewGuid(), Company = AuthenticationService.AuthenticatedUser.Company, Name = name, Email = email, Role = role,
            Location = AuthenticationService.AuthenticatedUser.Location, Password = UserHelper.GenerateHash(password, "<PASSWORD_SALT>")
        } };
        // The view model receives the plain password alongside the hashed staff record.
        return page.New(page.Staff, password);
    }

    [Fact]
    public async Task CompanyAccountSavesDetailsAndHoursWithADayNewlyMarkedClosed()
    {
        using var phone = await OpenAsync(CompanyAccount);
        phone.Do("type EntryName Happy Paws");
        // Monday is opened with hours; Tuesday is opened and then marked closed again before
        // saving.
        phone.Do("check CheckBoxCloseMonday off");
        phone.Do("time TimePickerStartMonday 09:00");
        phone.Do("time TimePickerEndMonday 17:30");
        phone.Do("check CheckBoxCloseTuesday off");
        phone.Do("check CheckBoxCloseTuesday");
        // A successful save returns to the Settings page.
        Assert.Contains("Settings ==", Saved(phone, "tap ToolbarItemSave"));

        Assert.Contains("EntryName (Name): \"Happy Paws\"", phone.Do($"tap \"{CompanyAccount}\""));
        var location = await CompanyViewModel.GetLocationData();
        // Only the time of day is compared, since the stored values are dates.
        Assert.Equal((new TimeSpan(9, 0, 0), new TimeSpan(17, 30, 0)), (location.StartMonday?.TimeOfDay, location.EndMonday?.TimeOfDay));
        // Tuesday was newly marked closed, so it has no start time.
        Assert.Null(location.StartTuesday);
    }

    [Fact]
    public async Task CompanyAccountRefusesMissingOrBadDetailsAndHours()
    {
        using var phone = await OpenAsync(CompanyAccount);
        // An empty name, an email without an @ and a Monday that starts after it ends fail
        // together.
        phone.Do("type EntryName");
        phone.Do("type EntryEmail shop.test");
        phone.Do("check CheckBoxCloseMonday off");
        phone.Do("time TimePickerStartMonday 18:00");
        phone.Do("time TimePickerEndMonday 09:00");
        string screen = phone.Do("tap ToolbarItemSave");
        // `CheckTime` carries an "@day" placeholder that is filled with the day's name.
        foreach (var message in new[] { NameRequired, EmailNotValid, CheckTime.Replace("@day", Monday) })
            Assert.Contains(message, screen);
        phone.Do("answer OK");
        phone.Do("type EntryEmail");
        Assert.Contains(EmailRequired, phone.Do("tap ToolbarItemSave"));
    }

    [Fact]
    public async Task CloseMyAccountNotifiesClosesTheCompanyAndSignsOut()
    {
        using var phone = await OpenAsync(CompanyAccount);
        var user = AuthenticationService.AuthenticatedUser;
        Assert.Contains(CloseMyAccountQuestion, phone.Do("tap ToolbarItemCloseMyAccount"));
        phone.Do("answer " + No);
        // Answering No sends no notification to the owner.
        Assert.DoesNotContain(api::Api.ApiServer.Store.Notifications, n => n.Destination == user.Email);

        phone.Do("tap ToolbarItemCloseMyAccount");
        Assert.Contains(CloseMyAccountFinish, phone.Do("answer " + Yes));
        phone.Do("answer OK");
        Assert.IsType<SignInPage>(phone.Page);
        Assert.Contains(api::Api.ApiServer.Store.Notifications, n => n.Destination == user.Email && n.Type == (int)NotificationEnum.SuscriptionCloseAccount);
        // Closing sets the company's status to -1, and afterwards the owner's password is refused.
        Assert.Equal(-1, (await WebApiService.Client.GetCompanyAsync(user.Company)).Status);
        phone.Do("type EntryPassword secret1");
        Assert.Contains(EmailOrPasswordWrong, phone.Do("tap ButtonSignIn"));
    }

    [Fact]
    public async Task CalendarSettingsSaveAndReadBackButStartAfterEndIsRefused()
    {
        using var phone = await OpenAsync(CalendarSettings);
        // Before any change, the calendar end time shows 21:00.
        Assert.Contains("TimePickerEndTimeCalendar (End): 21:00", phone.Screen);
        phone.Do("pick ComboBoxDefaultView Week");
        phone.Do("pick ComboBoxDefaultReminder 30 minutes");
        phone.Do("check CheckBoxAudit");
        phone.Do("time TimePickerStartTimeCalendar 19:00");
        // A start of 19:00 after an end of 18:00 is refused; moving the start to 09:00 lets the
        // save go through.
        phone.Do("time TimePickerEndTimeCalendar 18:00");
        Assert.Contains(StartEndPeriod, phone.Do("tap ToolbarItemSave"));
        phone.Do("answer OK");
        phone.Do("time TimePickerStartTimeCalendar 09:00");
        Saved(phone, "tap ToolbarItemSave");

        string screen = phone.Do($"tap \"{CalendarSettings}\"");
        foreach (var shown in new[] { "(Default View): \"Week\"", "(Default Reminder): \"30 minutes\"", "(Start): 09:00", "(End): 18:00", "[x] Audit" })
            Assert.Contains(shown, screen);
    }

    [Fact]
    public async Task NewStaffMemberGetsAPasswordThatSignsIn()
    {
        // Not in a using: this phone is disposed explicitly before the staff member's phone is
        // created.
        var phone = await OpenAsync(Staffs);
        var owner = AuthenticationService.AuthenticatedUser;
        await NewRoleAsync("Groomer");
        phone.Do(Add(phone));
        phone.Do("type EntryName Bea");
        phone.Do("pick ComboBoxRole Groomer");
        // The owner's own email is already in use, so the first save is refused.
        phone.Do("type EntryEmail " + owner.Email);
        Assert.Contains(ExistEmail, phone.Do("tap ToolbarItemSave"));
        phone.Do("answer OK");
        string email = $"{Guid.NewGuid():N}@shop.test";
        phone.Do("type EntryEmail " + email);
        Assert.Contains("Bea", Saved(phone, "tap ToolbarItemSave"));
        phone.Dispose();

        // The notification to the new address carries the generated password in `Detail`, as
        // Base64 of its UTF-8 bytes.
        var sent = Assert.Single(api::Api.ApiServer.Store.Notifications, n => n.Destination == email);
        using var staffPhone = SignIn(email, Encoding.UTF8.GetString(Convert.FromBase64String(sent.Detail)));
        Assert.Equal(("Bea", owner.Company), (AuthenticationService.AuthenticatedUser.Name, AuthenticationService.AuthenticatedUser.Company));
    }

    [Fact]
    public async Task StaffListSearchesExportsEditsAndDeletesButKeepsTheLastOne()
    {
        using var phone = await Session.SignInPaidAsync();
        // With the owner, this makes two staff members.
        await NewStaffAsync("Cid", $"{Guid.NewGuid():N}@shop.test", await NewRoleAsync("Groomer"), "111111");
        phone.Do("go Settings");
        string? server = Environment.GetEnvironmentVariable("API_BASE_URL");
        // Points the app at an address nothing answers on, so opening Staff shows the no-internet
        // alert. `finally` restores the address even if the assertion fails.
        Connect("http://127.0.0.1:9/");
        try
        {
            Assert.Contains($"alert: {Error} | {NoInternet} [OK]", phone.Do($"tap \"{Staffs}\""));
        }
        finally
        {
            Connect(server);
        }
        phone.Do("answer OK");
        phone.Do("back");
        Assert.Contains("CollectionView1: 2 rows", phone.Do($"tap \"{Staffs}\""));
        Assert.Contains("[0] C | Cid", phone.Do("type search Ci"));
        Assert.Contains("== Cid ==", phone.Do("tap search[0]"));
        phone.Do("back");
        Assert.Matches(@"> open: .*\.xlsx", phone.Do("tap ToolbarItemExport"));

        // Row 1 is the added staff member, who is edited and then deleted.
        phone.Do("tap CollectionView1[1]");
        phone.Do("type EntryName Cid Lee");
        Assert.Contains("Cid Lee", Saved(phone, "tap ToolbarItemSave"));
        phone.Do("swipe CollectionView1[1]");
        Assert.Contains(DeleteSuccess, phone.Do("answer " + Yes));
        Assert.Contains("CollectionView1: 1 rows", phone.Do("answer OK"));

        // The one remaining staff member can't be deleted, either by swipe or from the detail
        // page; both show `RemoveAll`.
        Assert.Contains(RemoveAll, phone.Do("swipe CollectionView1[0]"));
        phone.Do("answer OK");
        phone.Do("tap CollectionView1[0]");
        Assert.Contains(RemoveAll, phone.Do("tap ToolbarItemDelete"));
    }

    [Fact]
    public async Task NewRoleKeepsItsPermissionsFromTheFirstSaveWhichHideMenusAndRefuseActions()
    {
        var phone = await OpenAsync(Roles);
        phone.Do(Add(phone));
        phone.Do("type EntryName Clerk");
        foreach (var entity in new[] { "Sale", "Role" })
        {
            // Each of the two entity rows is unchecked and then tapped before the first save.
            phone.Do($"check {entity} off");
            phone.Do($"tap {entity}");
        }
        Assert.Contains("Clerk", Saved(phone, "tap ToolbarItemSave"));
        // The new role is the only row in the roles list, so its `Oid` is read from the page's
        // view model.
        var role = phone.Run(() => ((RoleViewModel)phone.Page.BindingContext).Roles.Single().Oid);
        string email = $"{Guid.NewGuid():N}@shop.test";
        await NewStaffAsync("Dee", email, role, "222222");
        phone.Dispose();

        using var clerk = SignIn(email, "222222");
        var menu = Regex.Match(clerk.Screen, "menu: (.*)").Groups[1].Value.Split(", ");
        // The clerk's main menu lacks Sale but keeps Reports.
        Assert.Equal((false, true), (menu.Contains(Resources.Strings.AppResources.Sale), menu.Contains(Reports)));
        string settings = clerk.Do("go Settings");
        // "] name\n" matches a whole menu row: Roles is hidden while Staff stays.
        Assert.Equal((false, true), (settings.Contains($"] {Roles}\n"), settings.Contains($"] {Staffs}\n")));
        clerk.Do("go Reports");
        clerk.Do($"tap \"{SaleHistory}\"");
        // Exporting sale history is refused for this role.
        Assert.Contains(ExportNotAuthorized, clerk.Do("tap ToolbarItemExport"));
    }

    [Fact]
    public async Task RoleListSearchesExportsEditsAndDeletesButKeepsTheLastOne()
    {
        using var phone = await Session.SignInPaidAsync();
        await NewRoleAsync("Alpha");
        await NewRoleAsync("Beta");
        phone.Do("go Settings");
        Assert.Contains("CollectionView1: 2 rows", phone.Do($"tap \"{Roles}\""));
        Assert.Matches(@"\[0\] .*Alpha", phone.Do("type search Al"));
        Assert.Contains("== Alpha ==", phone.Do("tap search[0]"));
        phone.Do("back");
        Assert.Matches(@"> open: .*\.xlsx", phone.Do("tap ToolbarItemExport"));

        phone.Do("tap CollectionView1[0]");
        phone.Do("type EntryName Alpha Two");
        Assert.Contains("Alpha Two", Saved(phone, "tap ToolbarItemSave"));
        // After the rename, row 1 is the second role, which the swipe deletes.
        phone.Do("swipe CollectionView1[1]");
        Assert.Contains(DeleteSuccess, phone.Do("answer " + Yes));
        Assert.Contains("CollectionView1: 1 rows", phone.Do("answer OK"));
        // The last role can't be deleted.
        Assert.Contains(RemoveAll, phone.Do("swipe CollectionView1[0]"));
    }

    [Fact]
    public async Task NotificationTemplateNeedsSubjectAndBodyForEmailAndIsSaved()
    {
        using var phone = await OpenAsync(NotificationSettings);
        phone.Do("tap CollectionView1[0]");
        // With the Email type, an empty subject and an empty body are both refused in one alert.
        phone.Do("pick ComboBoxMessageType Email");
        phone.Do("type EntrySubject");
        phone.Do("type EntryBody");
        string screen = phone.Do("tap ToolbarItemSave");
        Assert.Contains(SubjectRequired, screen);
        Assert.Contains(BodyRequired, screen);
        phone.Do("answer OK");
        phone.Do("type EntrySubject See you soon");
        phone.Do("type EntryBody Hi Customer_Name");
        Saved(phone, "tap ToolbarItemSave");

        // Reopening the template shows the type, subject and body as saved.
        screen = phone.Do("tap CollectionView1[0]");
        foreach (var shown in new[] { "ComboBoxMessageType (Message Type): \"Email\"", "EntrySubject (Subject): \"See you soon\"", "EntryBody (Body): \"Hi Customer_Name\"" })
            Assert.Contains(shown, screen);
    }

    [Fact]
    public async Task AboutLinksOpenThroughTheLauncher()
    {
        using var phone = await OpenAsync(About);
        // Each link's text is tapped, and the screen must report that exact URI opened, followed
        // by a newline.
        foreach (var (link, uri) in new[] { (Privacy, "https://www.vendor.example/documents/privacy"), (Terms, "https://www.vendor.example/documents/terms"),
            ("info@company.example", "mailto:?to=contact@vendor.example"), ("support@company.example", "mailto:?to=support@vendor.example"), ("https://www.company.example", "https://www.vendor.example/") })
            Assert.Contains("> open: " + uri + "\n", phone.Do($"tap \"{link}\""));
    }
}
