/*
 * Shows and edits one notification message setting (message type, subject and body) for the view
 * model's notification type, and saves it either as an update to the stored record or as a new
 * record. OnAppearing loads the message types, then LoadData, and runs this only once per page
 * instance thanks to the isLoading and isLoaded flags. LoadData fills the controls from the first
 * stored setting, or picks a default type and default texts when none exist. Saving runs IsValid,
 * then needs internet, and goes back on success. The code expects the binding context to be a
 * NotificationSettingsMessageViewModel.
 */
using Dorrimex.Maui.Resources.Strings;
namespace Dorrimex.Maui.Views.NotificationSettings;
using System.Text;
using Dorrimex.Maui.Helpers;
using Syncfusion.Maui.Inputs;

using Dorrimex.Maui.ViewModels;
using NorroLor;

public partial class NotificationSettingsMessagePage : ContentPage
{
    /// <summary>
    /// isLoading blocks a second load while one is running. isLoaded stays false after a failed
    /// load or when there is no internet, so the next appearance tries again.
    /// </summary>
    private bool isLoaded, isLoading;

    #region Constructeur

    public NotificationSettingsMessagePage()
    {
        InitializeComponent();
    }

    #endregion

    #region Function

    protected override async void OnAppearing()
    {
        try
        {
            // Both flags must be false to start a load.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                bool loaded = false;

                base.OnAppearing();

                if (AppHelper.IsInternetAvalaible())
                {
                    this.BusyIndicator1.IsRunning = true;

                    (BindingContext as NotificationSettingsMessageViewModel).GetMessageTypes();

                    // LoadData returns false when it shows an error, so isLoaded stays false and
                    // the page reloads next time it appears.
                    loaded = await LoadData();// Load data

                    this.BusyIndicator1.IsRunning = false;
                }
                else
                {
                    this.BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }

                isLoading = false;
                isLoaded = loaded;
            }

        }
        catch (Exception ex)
        {
            // Clearing both flags lets a later appearance start the load again.
            isLoaded = false;
            isLoading = false;
        }
    }

    private async Task<bool> LoadData()
    {
        try
        {
            NotificationSettingsMessageViewModel viewModel = BindingContext as NotificationSettingsMessageViewModel;
            ICollection<NotificationSetting> Settings = await viewModel.GetData();

            // Only the first returned setting is used. A null or empty result falls through to the
            // default message type.
            if (Settings != null && Settings.Any())
            {
                viewModel.NotificationSetting = Settings.First();

                this.ComboBoxMessageType.SelectedItem = viewModel.GetMessageType(viewModel.NotificationSetting.MessageType);
                this.EntryBody.Text = viewModel.NotificationSetting.Body;
                this.EntrySubject.Text = viewModel.NotificationSetting.Subject;

            }
            else
            {
                // A notification type marked email-only gets the EMAIL message type. Any other
                // value, null included, gets TEXTUEL.
                if (viewModel.NotificationType.OnlyEmail == true)
                {
                    this.ComboBoxMessageType.SelectedItem = viewModel.GetMessageTypeByCode((int)MessageTypes.EMAIL);
                }
                else
                {
                    this.ComboBoxMessageType.SelectedItem = viewModel.GetMessageTypeByCode((int)MessageTypes.TEXTUEL);
                }

            }

            // Blank text, whether loaded from a stored setting or left over from an earlier load,
            // is replaced with the notification type's default. For example, a stored body of
            // three spaces still gets the default body.
            if (string.IsNullOrEmpty(EntryBody.Text) || string.IsNullOrWhiteSpace(EntryBody.Text))
            {
                EntryBody.Text = NotificationService.GetDefaultBody(viewModel.NotificationType.Code);
            }

            if (string.IsNullOrEmpty(EntrySubject.Text) || string.IsNullOrWhiteSpace(EntrySubject.Text))
            {
                EntrySubject.Text = NotificationService.GetDefaultSubject(viewModel.NotificationType.Code);
            }
        
            return true;
        }
        catch (Exception ex)
        {
            // Errors are shown to the user here rather than thrown, and false tells OnAppearing
            // the load failed.
            var message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
            return false;
        }

    }

    /// <summary>
    /// Returns an empty string when valid, otherwise one line per missing field. Subject and body
    /// are required only for EMAIL or HTML. Other types, or no selection, always pass.
    /// </summary>
    public string IsValid()
    {
        StringBuilder reply = new();

        var item = this.ComboBoxMessageType.SelectedItem as MessageType;

        if (item != null)
        {
            if (item.Code == (int)MessageTypes.EMAIL || item.Code == (int)MessageTypes.HTML)
            {
                if (string.IsNullOrEmpty(EntrySubject.Text) || string.IsNullOrWhiteSpace(EntrySubject.Text))
                {
                    reply.AppendLine(AppResources.SubjectRequired);
                }

                if (string.IsNullOrEmpty(EntryBody.Text) || string.IsNullOrWhiteSpace(EntryBody.Text))
                {
                    reply.AppendLine(AppResources.BodyRequired);
                }
            }
        }


        return reply.ToString();

    }
    #endregion

    #region Routine Event

    /// <summary>
    /// Cancel throws away unsaved edits by loading the stored values again, and leaves the load
    /// flags alone.
    /// </summary>
    private async void ToolbarItemCancel_Clicked(object sender, EventArgs e)
    {
        await LoadData();
    }

    #endregion

    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            // IsBusy stops a second tap from starting a parallel save.
            if (!this.IsBusy)
            {
                this.IsBusy = true;

                string IsValid = this.IsValid();

                if (string.IsNullOrEmpty(IsValid))
                {
                    if (AppHelper.IsInternetAvalaible())
                    {
                        this.BusyIndicator1.IsRunning = true;

                        var viewModel = BindingContext as NotificationSettingsMessageViewModel;

                        // A setting that already has a non-empty Oid is updated in place.
                        // Otherwise a new record is built with a fresh Guid.
                        if (viewModel.NotificationSetting != null && viewModel.NotificationSetting.Oid != Guid.Empty)
                        {
                            // Sms is cleared, the setting is enabled and stamped with UTC time,
                            // and it is marked as an UPDATE operation before it is sent.
                            viewModel.NotificationSetting.Sms = string.Empty;
                            viewModel.NotificationSetting.Body = this.EntryBody.Text;
                            viewModel.NotificationSetting.Subject = this.EntrySubject.Text;
                            viewModel.NotificationSetting.IsEnabled = true;
                            viewModel.NotificationSetting.NotificationType = viewModel.NotificationType.Oid;
                            viewModel.NotificationSetting.RecordedOn = DateTime.UtcNow;
                            viewModel.NotificationSetting.Operation = (int)Operations.UPDATE;

                            var messageType = this.ComboBoxMessageType.SelectedItem as MessageType;

                            // With no message type selected, the setting keeps its previous
                            // MessageType.
                            if (messageType != null)
                            {
                                viewModel.NotificationSetting.MessageType = messageType.Oid;
                            }

                            await NotificationSettingsMessageViewModel.Update(viewModel.NotificationSetting);

                        }
                        else
                        {
                            // The new record belongs to the authenticated user's company and is
                            // marked with Operation NONE, not UPDATE.
                            viewModel.NotificationSetting = new NotificationSetting()
                            {
                                Oid = Guid.NewGuid(),
                                Sms = string.Empty,
                                Body = this.EntryBody.Text,
                                Subject = this.EntrySubject.Text,
                                Company = AuthenticationService.AuthenticatedUser.Company,
                                IsActive = true,
                                IsEnabled = true,
                                NotificationType = viewModel.NotificationType.Oid,
                                RecordedOn = DateTime.UtcNow,
                                Operation = (int)Operations.NONE,
                            };
                            
                            var messageType = this.ComboBoxMessageType.SelectedItem as MessageType;

                            if(messageType != null)
                            {
                                viewModel.NotificationSetting.MessageType = messageType.Oid;
                            }

                            await viewModel.New(viewModel.NotificationSetting);
                        }

                        this.BusyIndicator1.IsRunning = false;

                        await DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
                        // Returns to the previous page only after a successful save. Validation or
                        // connection failures keep the user here.
                        await Shell.Current.GoToAsync("..");
                    }
                    else
                    {
                        this.BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }
                }
                else
                {
                    this.BusyIndicator1.IsRunning = false;
                    // Shows the validation lines built by IsValid.
                    await DisplayAlert(AppResources.AppName, IsValid, AppResources.OK);
                }

                this.IsBusy = false;
            }

        }
        catch (Exception ex)
        {
            // Resets the busy state so the user can try to save again after an error.
            this.IsBusy = false;
            this.BusyIndicator1.IsRunning = false;
            var NotificationMessage = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, NotificationMessage, AppResources.OK);
        }
    }
}
