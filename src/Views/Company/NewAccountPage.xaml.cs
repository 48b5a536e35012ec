/*
 * Runs a modal sign-up form. The page first checks its entry fields locally. The create button
 * then checks connectivity, asks the user to confirm, checks whether the email is already in use
 * and creates the account through static view-model calls, closing the modal on success. The
 * page's IsBusy flag blocks re-entry while an attempt runs, and each path that set it resets it
 * together with the busy indicator. Validation returns the collected messages as one string, so an
 * empty string means the form passed.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Syncfusion.Maui.Core;
using System.Text;

namespace Dorrimex.Maui.Views.Company
{
    public partial class NewAccountPage : ContentPage
    {
        public NewAccountPage()
        {
            InitializeComponent();

            // The create flow below calls static view-model methods with the entry text directly,
            // not through this instance.
            BindingContext = new ViewModels.NewAccountViewModel();
        }

        /// <summary>
        /// Checks every rule instead of stopping at the first failure, adding one line per error so
        /// all problems appear in a single alert. For example, an empty name plus an unchecked box
        /// yields two lines.
        /// </summary>
        public string IsValid()
        {
            StringBuilder errors = new();

            if (string.IsNullOrEmpty(EntryName.Text))
            {
                errors.AppendLine(AppResources.NameRequired);
            }

            if (string.IsNullOrEmpty(EntryCompany.Text))
            {
                errors.AppendLine(AppResources.CompanyRequired);
            }

            if (string.IsNullOrEmpty(EntryEmail.Text))
            {
                errors.AppendLine(AppResources.EmailRequired);
            }
            else
            {
                if (!AppHelper.IsValidEmail(EntryEmail.Text))
                {
                    errors.AppendLine(AppResources.EmailNotValid);
                }
            }

            if (string.IsNullOrEmpty(EntryPassword.Text))
            {
                errors.AppendLine(AppResources.PasswordRequired);
            }
            else
            {
                // Length counts UTF-16 characters, so "abc12" (5) fails and "abc123" (6) passes.
                if (EntryPassword.Text.Length < 6)
                {
                    errors.AppendLine(AppResources.PasswordLenght);
                }
            }

            if (string.IsNullOrEmpty(EntryConfirmPassword.Text))
            {
                errors.AppendLine(AppResources.ConfirmPasswordRequired);
            }

            // A mismatch is reported only when both fields have text, so an empty confirmation
            // produces just the required message.
            if (!string.IsNullOrEmpty(EntryConfirmPassword.Text) && !string.IsNullOrEmpty(EntryPassword.Text))
            {
                // Equals on strings is ordinal and case-sensitive, so "Secret1" and "secret1"
                // count as different.
                if (!EntryConfirmPassword.Text.Equals(EntryPassword.Text))
                {
                    errors.AppendLine(AppResources.PasswordNotEqual);
                }
            }

            if (CheckBoxAccept.IsChecked == false)
            {
                errors.AppendLine(AppResources.AgreeRequired);
            }

            return errors.ToString();
        }

        private async void ButtonCreate_Clicked(object sender, EventArgs e)
        {
            try
            {
                // While an attempt is in progress, further taps are ignored because IsBusy stays
                // true until one of the paths below resets it.
                if (!IsBusy)
                {
                    IsBusy = true;

                    var errors = IsValid();
                    if (string.IsNullOrEmpty(errors))
                    {
                        if (AppHelper.IsInternetAvalaible())
                        {
                            if (await DisplayAlert(AppResources.AppName, AppResources.NewAccountText, AppResources.Yes, AppResources.No))
                            {
                                // The indicator starts only after the user confirms, so resetting
                                // it on the earlier paths has no visible effect.
                                BusyIndicator1.IsRunning = true;

                                var exist = await ViewModels.NewAccountViewModel.CheckEmailInUse(EntryEmail.Text);
                                // A taken address ends the attempt here, with the flags reset
                                // before the alert so the user can correct the email and try
                                // again.
                                if (exist == true)
                                {
                                    IsBusy = false;
                                    BusyIndicator1.IsRunning = false;

                                    await DisplayAlert(AppResources.AppName, AppResources.ExistEmail, AppResources.OK);
                                    return;
                                }

                                var result = await ViewModels.NewAccountViewModel.CreateAccount(EntryEmail.Text, EntryName.Text, EntryCompany.Text, EntryPassword.Text);
                                if (result)
                                {
                                    IsBusy = false;
                                    BusyIndicator1.IsRunning = false;

                                    await DisplayAlert(AppResources.AppName, AppResources.NewAccountSuccess, AppResources.OK);

                                    // The flags are reset before the alert and the modal pop, so
                                    // they are already cleared when the page is dismissed.
                                    await Navigation.PopModalAsync();
                                }
                                else
                                {
                                    IsBusy = false;
                                    BusyIndicator1.IsRunning = false;

                                    await DisplayAlert(AppResources.AppName, AppResources.ErrorText, AppResources.OK);
                                }
                            }
                            else
                            {
                                IsBusy = false;
                                BusyIndicator1.IsRunning = false;
                            }
                        }
                        else
                        {
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;

                            await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                        }
                    }
                    else
                    {
                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;

                        await DisplayAlert(AppResources.AppName, errors, AppResources.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                // Resetting here keeps the form usable after any failure in the flow above. The
                // message shown is produced by AppHelper.CheckError.
                IsBusy = false;
                BusyIndicator1.IsRunning = false;

                string error = await AppHelper.CheckError(ex);
                await DisplayAlert(AppResources.Error, error, AppResources.OK);
            }
        }

        private async void TapCancel_Tapped(object sender, TappedEventArgs e)
        {
            // Cancel does not check IsBusy, so the modal can also be dismissed while an attempt is
            // still running.
            await Navigation.PopModalAsync();
        }
    }
}
