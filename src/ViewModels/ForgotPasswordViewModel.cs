/*
 * Requests a password reset for an email address by posting a ForgotPasswordDTO to the web API,
 * with the app's culture and a fixed key; any failure propagates to the caller.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels;

public class ForgotPasswordViewModel : BaseViewModel
{
    public ForgotPasswordViewModel()
    {
    }

    public static async Task<bool> Send(string email)
    {
        try
        {
            ForgotPasswordDTO f = new()
            {
                Email = email,
                App = 1,
                Device = 1,
                Culture = AppResources.CultureApp,
                Key = "<FORGOT_PASSWORD_API_KEY>"
            };
            await WebApiService.Client.ForgotPasswordAsync(f);
            return true;
        }
        catch
        {
            throw;
        }
    }
}
