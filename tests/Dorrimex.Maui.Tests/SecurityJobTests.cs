/*
 * Tests sign-in, forgotten password, new-account and profile jobs by driving the device pages with
 * text commands and reading each alert's message. `NewAccount` creates an account directly through
 * `NewAccountViewModel` for the tests that need one to exist. `Alert` runs one command, requires
 * exactly one dialog and closes it. Validation messages built with `Lines` end every message with
 * a newline. Single outcome messages such as a wrong password are compared without one.
 */
using DeviceHost;
using DorleVo.Data.Enums;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui.Views.Company;
using Dorrimex.Maui.Views.Security;
using Microsoft.Maui.Storage;
using NorroLor;
using Xunit;

namespace Dorrimex.Maui.Tests;

// Sign in, account and profile jobs on the device's pages.
[Collection("AppState")]
public class SecurityJobTests
{
    // Does the command, returns the message of the alert it opened and closes that with its first button.
    static string Alert(Phone phone, string command)
    {
        // The message is read from the dialog object before it is answered, so it is returned even
        // though the alert is closed.
        phone.Do(command);
        var alert = Assert.Single(phone.Dialogs);
        phone.Do("answer " + alert.Buttons[0]);
        return alert.Message!;
    }

    /// <summary>
    /// Each line gets a trailing `Environment.NewLine`, so `Lines("a", "b")` is "a\nb\n" where the
    /// newline is "\n"; this matches how validation alerts list their errors.
    /// </summary>
    static string Lines(params string[] lines) => string.Concat(lines.Select(l => l + Environment.NewLine));

    static async Task<string> NewAccount()
    {
        // Waits for the test API server to start before the view model calls it.
        await ApiTests.Server.Value;
        string email = $"{Guid.NewGuid():N}@shop.test";
        // The password set here is the one the tests later treat as the account's current
        // password.
        Assert.True(await NewAccountViewModel.CreateAccount(email, "Ann", "Ann's Pets", "secret1"));
        return email;
    }

    /// <summary>
    /// Each field is "ControlName value", sent as its own type command in the given order.
    /// </summary>
    static void Type(Phone phone, params string[] fields)
    {
        foreach (var f in fields)
            phone.Do("type " + f);
    }

    [Fact]
    public async Task SignInRefusesEmptyFieldsAndAWrongPassword()
    {
        string email = await NewAccount();
        using var phone = new Phone();
        // With both fields empty, both required messages come back in one alert.
        Assert.Equal(Lines(AppResources.EmailRequired, AppResources.PasswordRequired), Alert(phone, "tap ButtonSignIn"));
        phone.Do("type EntryEmail " + email);
        Assert.Equal(Lines(AppResources.PasswordRequired), Alert(phone, "tap ButtonSignIn"));
        phone.Do("type EntryPassword secret2");
        // The wrong-password message is compared without a trailing newline because it is not a
        // list of field errors.
        Assert.Equal(AppResources.EmailOrPasswordWrong, Alert(phone, "tap ButtonSignIn"));
        Assert.IsType<SignInPage>(phone.Page);
        // After a failed sign-in the page stays open and the password entry is cleared.
        Assert.Equal("", phone.Run(() => ((Entry)phone.Find("EntryPassword")).Text));
    }

    [Fact]
    public async Task RememberedSignInSignsInAgainAtTheNextStart()
    {
        using var phone = await Session.SignInPaidAsync();
        // The remembered password hash is kept in secure storage, not in the plain preferences.
        Assert.Equal("", Preferences.Get("password", ""));
        // Meanwhile the user's role loses the right to see customers: the next start signs in anew with it.
        var user = AuthenticationService.AuthenticatedUser;
        // The new role gets one Customer permission, with only create and update set.
        var role = new Role { Oid = Guid.NewGuid(), IsActive = true, Company = user.Company, Name = "Desk" };
        await WebApiService.Client.PostRoleAsync(role);
        await WebApiService.Client.PostPermissionAsync(new Permission { Oid = Guid.NewGuid(), IsActive = true, Company = user.Company, Role = role.Oid, Entity = (int)EntityEnum.Customer, Create = true, Update = true });
        var staff = await WebApiService.Client.GetStaffAsync(user.Oid);
        staff.Role = role.Oid;
        await WebApiService.Client.PutStaffAsync(staff.Oid, staff);

        // Restarting reads the "menu: " line of the screen and splits it into entries; the app
        // signs in again with the role it now finds.
        var menu = phone.Do("restart").Split('\n').Single(l => l.StartsWith("menu: ")).Split(", ");
        Assert.IsType<MainPage>(phone.Page);
        Assert.DoesNotContain(AppResources.Customers, menu);
        Assert.Contains(AppResources.Pets, menu);
    }

    [Fact]
    public async Task ForgotPasswordRefusesAnInvalidEmailThenSendsAndCloses()
    {
        string email = await NewAccount();
        using var phone = new Phone();
        phone.Do($"tap \"{AppResources.ForgotPassword}\"");
        Assert.Equal(Lines(AppResources.EmailRequired), Alert(phone, "tap ButtonSend"));
        phone.Do("type EntryEmail abc");
        Assert.Equal(Lines(AppResources.EmailNotValid), Alert(phone, "tap ButtonSend"));
        phone.Do("type EntryEmail " + email);
        Assert.Equal(AppResources.PasswordSent, Alert(phone, "tap ButtonSend"));
        Assert.IsType<SignInPage>(phone.Page);
    }

    [Fact]
    public async Task NewAccountPageCreatesAnAccountThatSignsInUpToTheExpiryCheck()
    {
        await ApiTests.Server.Value;
        string email = $"{Guid.NewGuid():N}@shop.test";
        using var phone = new Phone();
        phone.Do($"tap \"{AppResources.NewAccount}\"");
        Type(phone, "EntryName Bob", "EntryCompany Bob's Dogs", "EntryEmail " + email, "EntryPassword secret1", "EntryConfirmPassword secret1");
        phone.Do("check CheckBoxAccept");
        // Creating the account shows two alerts in turn. An empty command only reads and closes
        // the second, which appeared once the first was answered.
        Assert.Equal(AppResources.NewAccountText, Alert(phone, "tap ButtonCreate"));
        Assert.Equal(AppResources.NewAccountSuccess, Alert(phone, ""));
        Assert.IsType<SignInPage>(phone.Page);

        Type(phone, "EntryEmail " + email, "EntryPassword secret1");
        // A new account is not paid, so sign-in shows the subscription alert and then a
        // contact-support alert, and stays on the sign-in page.
        Assert.Equal(AppResources.SubscriptionExpiry, Alert(phone, "tap ButtonSignIn"));
        Assert.Equal(AppResources.ContactSupport, Alert(phone, ""));
        Assert.IsType<SignInPage>(phone.Page);
    }

    [Fact]
    public async Task NewAccountRefusesBadEntriesAndAnEmailInUse()
    {
        string email = await NewAccount();
        using var phone = new Phone();
        phone.Do($"tap \"{AppResources.NewAccount}\"");
        Type(phone, "EntryName Bob", "EntryCompany Bob's Dogs", "EntryEmail " + email, "EntryPassword abc", "EntryConfirmPassword abd");
        // "abc" and "abd" fail the length and match rules, and the terms box is unchecked, so
        // three errors appear together.
        Assert.Equal(Lines(AppResources.PasswordLenght, AppResources.PasswordNotEqual, AppResources.AgreeRequired), Alert(phone, "tap ButtonCreate"));
        Type(phone, "EntryPassword secret1", "EntryConfirmPassword secret1");
        phone.Do("check CheckBoxAccept");
        // The first alert after Create is closed unread; the email-in-use message is the one after
        // it.
        Alert(phone, "tap ButtonCreate");
        Assert.Equal(AppResources.ExistEmail, Alert(phone, ""));
        Assert.IsType<NewAccountPage>(phone.Page);
    }

    [Fact]
    public async Task ProfileChangesThePasswordThenSignsOut()
    {
        using var phone = await Session.SignInPaidAsync();
        phone.Do("tap LabelUser");
        // The profile page's title is the signed-in user's name.
        Assert.Equal("Ann", phone.Run(() => Assert.IsType<ProfilePage>(phone.Page).Title));
        phone.Do($"tap \"{AppResources.ChangePassword}\"");
        Type(phone, "EntryCurrentPassword secret1", "EntryNewPassword secret2", "EntryConfirmPassword secret2");
        Assert.Equal(AppResources.SaveSuccess, Alert(phone, "tap ToolbarItemSave"));
        Assert.IsType<ProfilePage>(phone.Page);

        // Signing out clears `AuthenticatedUser`.
        phone.Do($"tap \"{AppResources.SignOut}\"");
        Assert.IsType<SignInPage>(phone.Page);
        Assert.Null(AuthenticationService.AuthenticatedUser);
        // The email is not typed again: this sign-in uses the address still in the email field,
        // with the new password.
        phone.Do("type EntryPassword secret2");
        phone.Do("tap ButtonSignIn");
        Assert.IsType<MainPage>(phone.Page);
    }

    [Fact]
    public async Task ChangePasswordRefusesBadEntries()
    {
        using var phone = await Session.SignInPaidAsync();
        phone.Do("tap LabelUser");
        phone.Do($"tap \"{AppResources.ChangePassword}\"");
        Assert.Equal(Lines(AppResources.CurrentPasswordRequired, AppResources.NewPasswordRequired, AppResources.ConfirmPasswordRequired), Alert(phone, "tap ToolbarItemSave"));
        Type(phone, "EntryCurrentPassword secret2", "EntryNewPassword abc", "EntryConfirmPassword abd");
        // "secret2" is not the account's current password, and "abc" and "abd" fail the length and
        // match rules, giving three errors.
        Assert.Equal(Lines(AppResources.CurrentPasswordNotEqual, AppResources.PasswordLenght, AppResources.NewPasswordNotEqual), Alert(phone, "tap ToolbarItemSave"));
        Assert.IsType<ChangePasswordPage>(phone.Page);
    }
}
