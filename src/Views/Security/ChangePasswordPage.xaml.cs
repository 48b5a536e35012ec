/*
 * Lets the signed-in user change their password. IsValid checks the three entry fields and returns
 * every problem as newline-separated text, or an empty string when all checks pass. The Save
 * toolbar handler runs that check, and only when it passes and the device is online does it send
 * the new password through the view model's static Update. It then passes an empty string to
 * UserHelper.SetPassword, confirms the save and navigates back. The page's IsBusy flag blocks a
 * second save while one is running, and the catch block resets the busy state and shows the
 * message from AppHelper.CheckError.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.Views.Security
{
    public partial class ChangePasswordPage : ContentPage
    {
        public ChangePasswordPage()
        {
            InitializeComponent();
            BindingContext = new ChangePasswordViewModel();
        }
        /// <summary>
        /// Collects every failing rule rather than stopping at the first, so one alert lists all
        /// problems; for example, a blank current password, new "abcd" and confirm "abce" give
        /// three lines: current required, length, and mismatch.
        /// </summary>
        public string IsValid()
        {
            System.Text.StringBuilder errors = new System.Text.StringBuilder();

            if (string.IsNullOrEmpty(EntryCurrentPassword.Text) || string.IsNullOrWhiteSpace(EntryCurrentPassword.Text))
            {
                errors.AppendLine(AppResources.CurrentPasswordRequired);
            }
            else if (!UserHelper.GenerateHash(EntryCurrentPassword.Text, "<PASSWORD_SALT>").Equals(AuthenticationService.AuthenticatedUser.Password))
            {
                // Reached only for a non-blank entry whose salted hash differs from the stored
                // Password of AuthenticatedUser.
                errors.AppendLine(AppResources.CurrentPasswordNotEqual);
            }

            if (string.IsNullOrEmpty(EntryNewPassword.Text) || string.IsNullOrWhiteSpace(EntryNewPassword.Text))
            {
                errors.AppendLine(AppResources.NewPasswordRequired);
            }
            else if (EntryNewPassword.Text.Length < 6)
            {
                // Length counts raw characters, spaces included: six passes and five fails.
                errors.AppendLine(AppResources.PasswordLenght);
            }

            if (string.IsNullOrEmpty(EntryConfirmPassword.Text) || string.IsNullOrWhiteSpace(EntryConfirmPassword.Text))
            {
                errors.AppendLine(AppResources.ConfirmPasswordRequired);
            }

            // Uses IsNullOrEmpty, so whitespace-only values are still compared and can add a
            // mismatch line beside the required messages.
            if (!string.IsNullOrEmpty(EntryNewPassword.Text) && !string.IsNullOrEmpty(EntryConfirmPassword.Text))
            {
                if (!EntryConfirmPassword.Text.Equals(EntryNewPassword.Text))
                {
                    errors.AppendLine(AppResources.NewPasswordNotEqual);
                }
            }
            return errors.ToString();
        }

        private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
        {
            try
            {
                // A tap while a previous save still holds IsBusy returns without doing anything.
                if (!IsBusy)
                {
                    IsBusy = true;
                    var checkInput = IsValid();
                    if (string.IsNullOrEmpty(checkInput))
                    {
                        if (AppHelper.IsInternetAvalaible())
                        {
                            BusyIndicator1.IsRunning = true;
                            await ChangePasswordViewModel.Update(EntryNewPassword.Text);
                            UserHelper.SetPassword(string.Empty);
                            BusyIndicator1.IsRunning = false;

                            await DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
                            // ".." pops back to the page that opened this one in the Shell
                            // navigation stack.
                            await Shell.Current.GoToAsync("..");
                        }
                        else
                        {
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                        }
                    }
                    else
                    {
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, checkInput, AppResources.OK);
                    }
                    IsBusy = false;
                }
            }
            catch (Exception ex)
            {
                // Both busy flags are cleared here because the exception skipped the normal reset,
                // and without this the page could not be saved again.
                IsBusy = false;
                BusyIndicator1.IsRunning = false;
                var mes = await AppHelper.CheckError(ex);
                await DisplayAlert(AppResources.Error, mes, AppResources.OK);
            }
        }
    }
}
