/*
 * Starts the app on the headless device and follows sign-in for three cases: a fresh start, an
 * unpaid account and a paid one. The tests share the app's static state, so they sit in one xUnit
 * collection and do not run in parallel with each other.
 */
extern alias api;
using DeviceHost;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui.Views.Security;
using Xunit;

namespace Dorrimex.Maui.Tests;

// The app started as Android starts it (MainApplication, then the launcher MainActivity) on the headless device.
[Collection("AppState")]
public class StartTests
{
    [Fact]
    public void StartsOnTheSignInPage()
    {
        using var phone = new Phone();
        Assert.IsType<AppShell>(phone.Window.Page);
        Assert.IsType<SignInPage>(phone.Page);
        Assert.Contains("ButtonSignIn: \"" + AppResources.SignIn, phone.Screen);
    }

    [Fact]
    public async Task UnpaidAccountStopsAtTheExpiryPrompt()
    {
        // The account is created through the view model, so the server must be up first.
        await ApiTests.Server.Value;
        string email = $"{Guid.NewGuid():N}@shop.test";
        Assert.True(await NewAccountViewModel.CreateAccount(email, "Ann", "Ann's Pets", "secret1"));
        using var phone = new Phone();
        phone.Do("type EntryEmail " + email);
        phone.Do("type EntryPassword secret1");
        Assert.Contains(AppResources.SubscriptionExpiry, phone.Do("tap ButtonSignIn"));

        // Declining the prompt must leave the user on the sign-in page with the password field
        // emptied.
        phone.Do("answer " + AppResources.No);
        Assert.Empty(phone.Dialogs);
        Assert.IsType<SignInPage>(phone.Page);
        Assert.Equal("", phone.Run(() => ((Entry)phone.Find("EntryPassword")).Text));
    }

    [Fact]
    public async Task PaidAccountReachesHome()
    {
        // This account is already marked paid, so sign-in passes the expiry check.
        using var phone = await Session.SignInPaidAsync();
        Assert.IsType<MainPage>(phone.Page);
        Assert.Equal("Ann", phone.Run(() => ((Label)phone.Find("LabelUser")).Text));
    }
}
