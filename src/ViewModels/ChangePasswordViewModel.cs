/*
 * Changes the signed-in user's password. The new password is hashed with a fixed salt and written
 * to that user's staff record through the web API. The same hash is then copied into the in-memory
 * authenticated user, and the change is audited.
 */
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.ViewModels;

public class ChangePasswordViewModel : BaseViewModel
{
    public ChangePasswordViewModel() => Title = AppResources.ChangePassword;

    public static async Task<bool> Update(string newPassword)
    {
        try
        {
            var password = UserHelper.GenerateHash(newPassword, "<PASSWORD_SALT>");
            // The staff record is fetched fresh, so the PUT sends the server's current fields with
            // only the password and change metadata altered. The local copy is updated only after
            // the PUT succeeds.
            var staff = await WebApiService.Client.GetStaffAsync(AuthenticationService.AuthenticatedUser.Oid);
            staff.Password = password;
            staff.Operation = 1;
            staff.RecordedOn = DateTime.UtcNow;
            await WebApiService.Client.PutStaffAsync(staff.Oid, staff);
            AuthenticationService.AuthenticatedUser.Password = password;
            await AuthenticationService.Audit(AppResources.Staff, 2, staff.Oid, "");
            return true;
        }
        catch
        {
            throw;
        }
    }
}
