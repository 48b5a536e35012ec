/*
 * Lets a signed-in user open the password-change page, or sign out by blanking the stored password
 * and authenticated user and returning to sign-in.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.Security;

public partial class ProfilePage : ContentPage
{
	public ProfilePage()
	{
		InitializeComponent();
		RegisterRoutes();
	}

	private void RegisterRoutes()
	{
		// Needed so the GoToAsync call below can find the page by name.
		Routing.RegisterRoute(nameof(ChangePasswordPage), typeof(ChangePasswordPage));
	}

	private async void TapChangePassword_Tapped(object sender, TappedEventArgs e)
	{
		await Shell.Current.GoToAsync(nameof(ChangePasswordPage));
	}

	private async void TapSignOut_Tapped(object sender, TappedEventArgs e)
	{
		UserHelper.SetPassword(string.Empty);
		AuthenticationService.AuthenticatedUser = null;
		// The "//" prefix makes an absolute route, replacing the navigation stack.
		await Shell.Current.GoToAsync($"//signin");
	}
}
