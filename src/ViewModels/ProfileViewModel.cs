/*
 * Sets the page title to the signed-in user's name, or leaves it unset when nobody is signed in.
 */
namespace Dorrimex.Maui.ViewModels;

public class ProfileViewModel : BaseViewModel
{
    public ProfileViewModel()
    {
        if (AuthenticationService.AuthenticatedUser != null)
        {
            Title = AuthenticationService.AuthenticatedUser.Name;
        }
    }
}
