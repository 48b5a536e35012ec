extern alias api;
using DeviceHost;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.ViewModels;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

namespace Dorrimex.Maui.Tests;

// Jobs behind sign-in begin behind the expiry check: a new account, marked paid through the stand-in's own
// in-process call, then signed in through SignInPage on the device, as on a fresh start of the app.
static class Session
{
    // The tests read amounts and dates as the phone shows them, in the app's culture, from their first line on.
    [ModuleInitializer]
    internal static void Culture() => CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(Dorrimex.Maui.Resources.Strings.AppResources.CultureApp);

    public static async Task<Phone> SignInPaidAsync()
    {
        await ApiTests.Server.Value;
        string email = $"{Guid.NewGuid():N}@shop.test";
        Assert.True(await NewAccountViewModel.CreateAccount(email, "Ann", "Ann's Pets", "secret1"));
        await SignInViewModel.Authenticate(email, UserHelper.GenerateHash("secret1", "<PASSWORD_SALT>"));
        api::Api.ApiServer.Store.MarkPaid(AuthenticationService.AuthenticatedUser.Company);
        // A fresh start of the app: its caches are process-wide statics.
        (InMemoryDataService.Items, InMemoryDataService.Staffs, InMemoryDataService.Customers, InMemoryDataService.Services, InMemoryDataService.Vacations, InMemoryDataService.Discounts) = (null, null, null, null, null, null);
        typeof(NotificationService).GetProperty("NotificationSettings", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, null);
        var phone = new Phone();
        phone.Do("type EntryEmail " + email);
        phone.Do("type EntryPassword secret1");
        phone.Do("tap ButtonSignIn");
        return phone;
    }
}
