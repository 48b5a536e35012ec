/*
 * Signs a user in by sending email and password to the web API. The returned user is stored as the
 * app-wide authenticated user, and only then are settings applied. Any failure propagates, so the
 * method never returns false or null.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;

namespace Dorrimex.Maui.ViewModels;

public class SignInViewModel : BaseViewModel
{
    public SignInViewModel()
    {
    }
    public static async Task<bool?> Authenticate(string email, string password)
    {
        try
        {
            var a = new AuthenticationDTO()
            {
                Email = email,
                Password = password
            };
            var authenticatedUser = await WebApiService.Client.AuthenticationAsync(a);
            AuthenticationService.AuthenticatedUser = authenticatedUser;
            AppHelper.SetSettingsData();
            return true;
        }
        catch
        {
            throw;
        }
    }
}
