/*
 * Handles a password reset request from a modally shown page. The user enters an email, IsValid
 * checks that it is present and well formed, and the static ForgotPasswordViewModel.Send is called
 * with it. On success a confirmation alert is shown and the modal is closed. Exceptions are turned
 * into a message by AppHelper.CheckError and shown in an error alert.
 */
namespace Dorrimex.Maui.Views.Security;

/// <summary>
/// Forgot password Page.
/// </summary>
public partial class ForgotPasswordPage : ContentPage
{
    /// <summary>
    /// forgot password constructor
    /// </summary>
    public ForgotPasswordPage()
    {
        InitializeComponent();

        BindingContext = new ViewModels.ForgotPasswordViewModel();
    }

    /// <summary>
    /// Validar Entradas
    /// </summary>
    string IsValid()
    {
        System.Text.StringBuilder sbErrores = new System.Text.StringBuilder();

        // An empty field yields only the required message, because the format check runs only when
        // there is text.
        if (string.IsNullOrEmpty(EntryEmail.Text))
            sbErrores.AppendLine(Dorrimex.Maui.Resources.Strings.AppResources.EmailRequired);

        else
        {
            if (!Helpers.AppHelper.IsValidEmail(EntryEmail.Text))
                sbErrores.AppendLine(Dorrimex.Maui.Resources.Strings.AppResources.EmailNotValid);
        }

        // An empty result means the input is valid, which is what the click handler tests for.
        return sbErrores.ToString();
    }

    /// <summary>
    /// send
    /// </summary>
    private async void ButtonSend_Clicked(object sender, EventArgs e)
    {
        try
        {
            // The send runs only while IsBusy is false.
            if (!IsBusy)
            {
                var Msj = IsValid();
                if (string.IsNullOrEmpty(Msj))
                {
                    BusyIndicator1.IsRunning = true;

                    await ViewModels.ForgotPasswordViewModel.Send(EntryEmail.Text);

                    BusyIndicator1.IsRunning = false;

                    await DisplayAlert(Dorrimex.Maui.Resources.Strings.AppResources.AppName, Dorrimex.Maui.Resources.Strings.AppResources.PasswordSent, Dorrimex.Maui.Resources.Strings.AppResources.OK);
                    // The modal closes only after the user dismisses the confirmation alert.
                    await Navigation.PopModalAsync();
                }
                else
                {
                    BusyIndicator1.IsRunning = false;

                    await DisplayAlert(Dorrimex.Maui.Resources.Strings.AppResources.AppName, Msj, Dorrimex.Maui.Resources.Strings.AppResources.OK);
                }
            }
        }
        catch (Exception ex)
        {
            // Resets the busy state so the user can try again after an error.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;

            var Msj = await Helpers.AppHelper.CheckError(ex);

            await DisplayAlert(Dorrimex.Maui.Resources.Strings.AppResources.Error, Msj, Dorrimex.Maui.Resources.Strings.AppResources.OK);
        }
    }

    /// <summary>
    /// cancel
    /// </summary>
    private async void TapCancel_Tapped(object sender, TappedEventArgs e)
    {
        await Navigation.PopModalAsync();
    }
}
