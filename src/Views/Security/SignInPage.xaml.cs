/*
 * Runs the sign-in screen. Each time the page appears it refills the fields from stored
 * credentials and signs in by itself when both are present; the button hashes the typed password
 * first and then takes the same path. SignIn checks the fields and authenticates through the view
 * model. It then checks the user's status and subscription, stopping with an alert on a blocking
 * case. On success it stores the credentials, refreshes the shell's user data and navigates to the
 * main route. The page's IsBusy flag gates the button and both taps.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using System.Text;

namespace Dorrimex.Maui.Views.Security;

public partial class SignInPage : ContentPage
{
    public SignInPage()
    {
        InitializeComponent();

        BindingContext = new SignInViewModel();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // The fields are refilled from storage on every appearance, not only the first one.
        EntryEmail.Text = UserHelper.GetEmail();
        EntryPassword.Text = UserHelper.GetPassword();

        // The stored password is the value SignIn saved, which on the button path is already
        // hashed, so it is passed on unchanged rather than hashed again.
        if (! string.IsNullOrEmpty(EntryEmail.Text) && !string.IsNullOrEmpty(EntryPassword.Text))
            SignIn(EntryPassword.Text);
    }

    /// <summary>
    /// Returns one message line for each empty field. An empty result means both fields have text,
    /// which SignIn tests with IsNullOrEmpty.
    /// </summary>
    private string IsValid()
    {
        StringBuilder validations = new();

        if (string.IsNullOrEmpty(EntryEmail.Text))
            validations.AppendLine(AppResources.EmailRequired);

        if (string.IsNullOrEmpty(EntryPassword.Text))
            validations.AppendLine(AppResources.PasswordRequired);

        return validations.ToString();
    }

    /// <summary>
    /// The password is a parameter so each caller decides whether it is hashed, while the email is
    /// always read from EntryEmail.
    /// </summary>
    private async void SignIn(string password)
    {
        try
        {
            var validations = IsValid();

            if (string.IsNullOrEmpty(validations))
            {
                BusyIndicator1.IsRunning = true;

                var response = await SignInViewModel.Authenticate(EntryEmail.Text, password);

                if (response == true)
                {
                    // The status checks run in the order Inactive, Suspended, UpdateMandatory.
                    // Each one clears the password field, stops the indicator, shows its message
                    // and returns before credentials are stored or navigation happens.
                    if (AuthenticationService.AuthenticatedUser.Status is (int)StatusEnum.Inactive)
                    {
                        EntryPassword.Text = string.Empty;

                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;

                        await DisplayAlert(AppResources.AppName, AppResources.AccountInactive, AppResources.OK);

                        return;
                    }
                    
                    if (AuthenticationService.AuthenticatedUser.Status is (int)StatusEnum.Suspended)
                    {
                        EntryPassword.Text = string.Empty;

                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;

                        await DisplayAlert(AppResources.AppName, AppResources.SubscriptionError, AppResources.OK);

                        return;
                    }
                    
                    if (AuthenticationService.AuthenticatedUser.Status is (int)StatusEnum.UpdateMandatory)
                    {
                        EntryPassword.Text = string.Empty;

                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;

                        await DisplayAlert(AppResources.AppName, AppResources.UpdateMandatory, AppResources.OK);

                        return;
                    }

                    // Lifelong subscriptions, and users with no LastPayment, skip the expiry
                    // check.
                    if (AuthenticationService.AuthenticatedUser.Subscription != (int)SubscriptionEnum.Lifelong)
                    {
                        if (AuthenticationService.AuthenticatedUser.LastPayment is not null)
                        {
                            var date = AuthenticationService.AuthenticatedUser.LastPayment.Value;

                            // Days counts whole days from today's midnight to LastPayment. A
                            // LastPayment three days ago gives -3, and one later today gives 0, so
                            // both count as expired below.
                            TimeSpan timeSpan = date.Subtract(DateTime.Now.Date);

                            if (timeSpan.Days <= 0 && AuthenticationService.AuthenticatedUser.Status == (int)StatusEnum.Active)
                            {
                                var result = await DisplayAlert(AppResources.AppName, AppResources.SubscriptionExpiry, AppResources.Yes, AppResources.No);

                                // Either answer ends the sign-in without navigating. Yes also
                                // clears the stored password so the next appearance does not sign
                                // in automatically, while No only clears the field.
                                if (result)
                                {
                                    BusyIndicator1.IsRunning = false;

                                    await DisplayAlert(AppResources.AppName, AppResources.ContactSupport, AppResources.OK);

                                    UserHelper.SetPassword(string.Empty);

                                    return;
                                }
                                else
                                {
                                    EntryPassword.Text = string.Empty;

                                    IsBusy = false;
                                    BusyIndicator1.IsRunning = false;

                                    return;
                                }
                            }
                        }
                    }

                    // Credentials are saved only after every check passes, which is what lets
                    // OnAppearing repeat this sign-in later.
                    UserHelper.SetEmail(EntryEmail.Text);

                    UserHelper.SetPassword(password);

                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;

                    ((AppShell)AppShell.Current).SetUserData();

                    // The leading double slash makes this an absolute Shell route, which replaces
                    // the navigation stack instead of pushing onto it.
                    await Shell.Current.GoToAsync("//main");
                }
                else
                {
                    // A false result clears only the password, leaving the email in place for a
                    // retry.
                    EntryPassword.Text = string.Empty;

                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;

                    await DisplayAlert(AppResources.AppName, AppResources.EmailOrPasswordWrong, AppResources.OK);
                }
            }
            else
            {
                IsBusy = false;
                BusyIndicator1.IsRunning = false;

                await DisplayAlert(AppResources.AppName, validations, AppResources.OK);
            }
        }
        catch
        {
            // Any exception from validation, authentication or the status checks is reported as
            // wrong credentials.
            EntryPassword.Text = string.Empty;

            IsBusy = false;
            BusyIndicator1.IsRunning = false;

            await DisplayAlert(AppResources.Error, AppResources.EmailOrPasswordWrong, AppResources.OK);
        }
    }

    private void ButtonSignIn_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                // The typed password is hashed with a fixed salt before sign-in, and this hashed
                // value is what gets stored on success.
                SignIn(UserHelper.GenerateHash(EntryPassword.Text, "<PASSWORD_SALT>"));

                IsBusy = false;
            }
        }
        catch
        {
            IsBusy = false;
        }
    }

    private async void TapForgotPassword_Tapped(object sender, TappedEventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                // IsBusy stays true until the modal push completes, so repeated taps are ignored
                // in the meantime.
                await Navigation.PushModalAsync(new ForgotPasswordPage());

                IsBusy = false;
            }
        }
        catch
        {
            IsBusy = false;
        }
    }

    private async void TapNewAccount_Tapped(object sender, TappedEventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                // This uses the same IsBusy guard as the forgot-password tap, so only one modal
                // page is pushed per tap.
                await Navigation.PushModalAsync(new Company.NewAccountPage());

                IsBusy = false;
            }
        }
        catch
        {
            IsBusy = false;
        }
    }
}
