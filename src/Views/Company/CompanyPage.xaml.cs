/*
 * Loads a company's details and one location's weekly opening hours into entry fields, check boxes
 * and time pickers, and lets the user edit and save them or close the account. OnAppearing loads
 * through GetData, which copies the data returned by CompanyViewModel into the controls. Saving
 * runs the reverse path: IsValid checks the fields, then the values are written back into the
 * CompanyViewModel held in BindingContext and sent as a company update followed by a location
 * update. Each weekday is a pair of nullable DateTimeOffset values, where null means the location
 * is closed that day. The page's IsBusy property stops repeated taps while a save or account
 * closure is running.
 */
using System.Text;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.ViewModels;
using static Dorrimex.Maui.Resources.Strings.AppResources;

namespace Dorrimex.Maui.Views.Company;

public partial class CompanyPage : ContentPage
{
    /// <summary>
    /// Set once the first load attempt has finished, so returning to the page later does not fetch
    /// the data again. Only the catch block in OnAppearing clears it.
    /// </summary>
    bool isLoaded;
    /// <summary>
    /// True while a load is in progress, so an appearance that fires during the await does not
    /// start a second, overlapping load.
    /// </summary>
    bool isLoading;

    public CompanyPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Loads the data on the first appearance only. It is async void because it overrides a
    /// lifecycle method, so every failure must be handled here and cannot reach a caller.
    /// </summary>
    protected override async void OnAppearing()
    {
        try
        {
            // Both flags must be false. A page that is loading, or that has already loaded, skips
            // the whole block.
            if (!isLoading && !isLoaded)
            {

                isLoading = true;

                base.OnAppearing();
                if (AppHelper.IsInternetAvalaible())
                { 
                    // The indicator is shown only around the network call. GetData also stops it
                    // in its own error path.
                    BusyIndicator1.IsRunning = true;
                    await GetData();
                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppName, NoInternet, OK);
                }

                isLoading = false;

                // This is set in both the connected and the offline branch. A page that first
                // appeared without a connection is therefore not loaded again on later
                // appearances.
                isLoaded = true;
            }
        }
        catch (Exception ex)
        {
            // Clearing both flags lets the next appearance try the load again. GetData handles its
            // own exceptions, so this block mostly catches failures raised by the alert or the
            // flag handling around the load.
            isLoaded = false;
            isLoading = false;
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(Error, await AppHelper.CheckError(ex), OK);
        }
    }

    #region Events

    /// <summary>
    /// Validates the form, copies the field values into the view model, saves the company and then
    /// the location, and goes back one page. IsBusy is set on entry and is only reset on the paths
    /// that stay on this page.
    /// </summary>
    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            // A second tap while a save is running is ignored, because IsBusy stays true until the
            // method resets it or navigates away.
            if (IsBusy == false)
            {
                IsBusy = true;
                 
                // IsValid returns an empty string when every check passes. Otherwise it returns
                // one message line per failed check, and that text is shown as is.
                var message = IsValid();

                if (string.IsNullOrEmpty(message))
                {
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;

                        // The cast assumes the page's BindingContext is a CompanyViewModel. If it
                        // is not, the following lines throw and the catch block reports the error.
                        var viewModel = BindingContext as CompanyViewModel;

                        // Details

                        viewModel.Company.Name = EntryName.Text;
                        viewModel.Company.Email = EntryEmail.Text;
                        viewModel.Company.Website = EntryWebsite.Text;
                        // The subscription navigation value is cleared before the company object
                        // is sent.
                        viewModel.Company.SubscriptionNavigation = null;

                        // Empty or null text is stored as an empty string, so none of these fields
                        // is sent as null. Name and Email already passed IsValid, so in practice
                        // only Website can be empty here.
                        if (string.IsNullOrEmpty(viewModel.Company.Name))
                        {
                            viewModel.Company.Name = string.Empty;
                        }
                        if (string.IsNullOrEmpty(viewModel.Company.Email))
                        {
                            viewModel.Company.Email = string.Empty;
                        }
                        if (string.IsNullOrEmpty(viewModel.Company.Website))
                        {
                            viewModel.Company.Website = string.Empty;
                        }

                        // The company is saved before any location field is read. If the location
                        // update later fails, the company changes have already been sent.
                        await CompanyViewModel.UpdateCompany(viewModel.Company);

                        // Location

                        viewModel.Location.Id = EntryID.Text;
                        viewModel.Location.Phone = EntryPhone.Text;

                        // Phone and Id get the same treatment as the company fields: a null value
                        // is replaced with an empty string.
                        if (string.IsNullOrEmpty(viewModel.Location.Phone))
                        {
                            viewModel.Location.Phone = string.Empty;
                        }
                        if (string.IsNullOrEmpty(viewModel.Location.Id))
                        {
                            viewModel.Location.Id = string.Empty;
                        }

                        // Today's date is only a carrier for the time of day, and the offset is
                        // zero. For example, a start picker at 09:30 becomes today at 09:30:00
                        // +00:00, and GetData reads back 09:30 through DateTime.TimeOfDay whatever
                        // the stored date.
                        var now = DateTime.Now;

                        // Sunday

                        if (CheckBoxCloseSunday.IsChecked == true)
                        {
                            // A closed day stores null for both start and end. GetData treats a
                            // null in either one as closed, so the two must stay in step.
                            viewModel.Location.StartSunday = null;
                            viewModel.Location.EndSunday = null;
                        }
                        else
                        {
                            // Time.Value throws if the picker holds no time. IsValid does not
                            // check for that, so the catch block below reports it.
                            viewModel.Location.StartSunday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerStartSunday.Time.Value.Hours, TimePickerStartSunday.Time.Value.Minutes, TimePickerStartSunday.Time.Value.Seconds, new TimeSpan());
                            viewModel.Location.EndSunday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerEndSunday.Time.Value.Hours, TimePickerEndSunday.Time.Value.Minutes, TimePickerEndSunday.Time.Value.Seconds, new TimeSpan());
                        }

                        // Monday

                        if (CheckBoxCloseMonday.IsChecked == true)
                        {
                            viewModel.Location.StartMonday = null;
                            viewModel.Location.EndMonday = null;
                        }
                        else
                        {
                            viewModel.Location.StartMonday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerStartMonday.Time.Value.Hours, TimePickerStartMonday.Time.Value.Minutes, TimePickerStartMonday.Time.Value.Seconds, new TimeSpan());
                            viewModel.Location.EndMonday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerEndMonday.Time.Value.Hours, TimePickerEndMonday.Time.Value.Minutes, TimePickerEndMonday.Time.Value.Seconds, new TimeSpan());
                        }

                        // Tuesday

                        if (CheckBoxCloseTuesday.IsChecked == true)
                        {
                            viewModel.Location.StartTuesday = null;
                            viewModel.Location.EndTuesday = null;
                        }
                        else
                        {
                            viewModel.Location.StartTuesday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerStartTuesday.Time.Value.Hours, TimePickerStartTuesday.Time.Value.Minutes, TimePickerStartTuesday.Time.Value.Seconds, new TimeSpan());
                            viewModel.Location.EndTuesday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerEndTuesday.Time.Value.Hours, TimePickerEndTuesday.Time.Value.Minutes, TimePickerEndTuesday.Time.Value.Seconds, new TimeSpan());
                        }

                        // Wednesday

                        if (CheckBoxCloseWednesday.IsChecked == true)
                        {
                            viewModel.Location.StartWednesday = null;
                            viewModel.Location.EndWednesday = null;
                        }
                        else
                        {
                            viewModel.Location.StartWednesday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerStartWednesday.Time.Value.Hours, TimePickerStartWednesday.Time.Value.Minutes, TimePickerStartWednesday.Time.Value.Seconds, new TimeSpan());
                            viewModel.Location.EndWednesday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerEndWednesday.Time.Value.Hours, TimePickerEndWednesday.Time.Value.Minutes, TimePickerEndWednesday.Time.Value.Seconds, new TimeSpan());
                        }

                        // Thursday

                        if (CheckBoxCloseThursday.IsChecked == true)
                        {
                            viewModel.Location.StartThursday = null;
                            viewModel.Location.EndThursday = null;
                        }
                        else
                        {
                            viewModel.Location.StartThursday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerStartThursday.Time.Value.Hours, TimePickerStartThursday.Time.Value.Minutes, TimePickerStartThursday.Time.Value.Seconds, new TimeSpan());
                            viewModel.Location.EndThursday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerEndThursday.Time.Value.Hours, TimePickerEndThursday.Time.Value.Minutes, TimePickerEndThursday.Time.Value.Seconds, new TimeSpan());
                        }

                        // Friday

                        if (CheckBoxCloseFriday.IsChecked == true)
                        {
                            viewModel.Location.StartFriday = null;
                            viewModel.Location.EndFriday = null;
                        }
                        else
                        {
                            viewModel.Location.StartFriday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerStartFriday.Time.Value.Hours, TimePickerStartFriday.Time.Value.Minutes, TimePickerStartFriday.Time.Value.Seconds, new TimeSpan());
                            viewModel.Location.EndFriday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerEndFriday.Time.Value.Hours, TimePickerEndFriday.Time.Value.Minutes, TimePickerEndFriday.Time.Value.Seconds, new TimeSpan());
                        }

                        // Saturday

                        if (CheckBoxCloseSaturday.IsChecked == true)
                        {
                            viewModel.Location.StartSaturday = null;
                            viewModel.Location.EndSaturday = null;
                        }
                        else
                        {
                            viewModel.Location.StartSaturday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerStartSaturday.Time.Value.Hours, TimePickerStartSaturday.Time.Value.Minutes, TimePickerStartSaturday.Time.Value.Seconds, new TimeSpan());
                            viewModel.Location.EndSaturday = new DateTimeOffset(now.Year, now.Month, now.Day, TimePickerEndSaturday.Time.Value.Hours, TimePickerEndSaturday.Time.Value.Minutes, TimePickerEndSaturday.Time.Value.Seconds, new TimeSpan());
                        }

                        // Runs only after all seven days have been filled in, so the location is
                        // sent as a single update.
                        await CompanyViewModel.UpdateLocation(viewModel.Location);

                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppName, SaveSuccess, OK);
                        // IsBusy is not reset on this path because the page is left right away.
                        await Shell.Current.GoToAsync("..");
                    }
                    else 
                    {
                        // Resetting IsBusy lets the user tap Save again once a connection is back.
                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppName, NoInternet, OK);
                    }   
                }
                else
                {
                    // A validation failure leaves every entered value in place so the user can
                    // correct it.
                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppName, message, OK);
                }
            }
        }
        catch (Exception ex)
        {
            // An exception at any step, including one from either update call, ends up here.
            // IsBusy is reset so the user can try again.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            var message = await AppHelper.CheckError(ex);
            await DisplayAlert(Error, message, OK);
        }
    }

    /// <summary>
    /// Discards unsaved edits by fetching the data again and refilling every control. There is no
    /// IsBusy or connection check here; GetData shows its own error alert if the fetch fails.
    /// </summary>
    private async void ToolbarItemCancel_Clicked(object sender, EventArgs e)
    {
        await GetData();
    }

    /// <summary>
    /// Asks for confirmation and then closes the account. On success it clears the stored password
    /// and the signed-in user and returns to sign-in.
    /// </summary>
    private async void ToolbarItemCloseMyAccount_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (IsBusy == false)
            {
                IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    // Declining the confirmation skips to the reset below, which leaves the page
                    // unchanged and usable.
                    var result = await DisplayAlert(CloseMyAccount, CloseMyAccountQuestion, Yes, No);
                    if (result == true) 
                    { 
                        BusyIndicator1.IsRunning = true;

                        var viewModel = BindingContext as CompanyViewModel;

                        // The account is closed using the company object that is currently in the
                        // view model.
                        await CompanyViewModel.CloseAccount(viewModel.Company);

                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(CloseMyAccount, CloseMyAccountFinish, OK);

                        // Local credentials are cleared only after the server call and the
                        // confirmation alert have both finished, so a failed close keeps the user
                        // signed in.
                        UserHelper.SetPassword(string.Empty);

                        AuthenticationService.AuthenticatedUser = null;

                        // The route starts with //, so it is absolute and replaces the current
                        // navigation stack with the sign-in route. The return skips the IsBusy
                        // reset because this page has been left.
                        await Shell.Current.GoToAsync("//signin");
                        return;
                    }
                    // Reached when the user declines the confirmation.
                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppName, NoInternet, OK);
                }
            }
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            var message = await AppHelper.CheckError(ex);
            await DisplayAlert(Error, message, OK);
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Fetches the company and then the location into the view model and copies them into the
    /// controls. Every path returns true, even after an error has been caught and shown, so the
    /// return value cannot tell a caller whether the load worked.
    /// </summary>
    private async Task<bool> GetData()
    {
        try
        {
            var viewModel = BindingContext as CompanyViewModel;

            // Details

            viewModel.Company = await CompanyViewModel.GetCompanyData();

            // Null values from the company are passed straight to the entries, which then show
            // them as empty.
            EntryName.Text = viewModel.Company.Name;
            EntryEmail.Text = viewModel.Company.Email;
            EntryWebsite.Text = viewModel.Company.Website;

            // Location

            viewModel.Location = await CompanyViewModel.GetLocationData();

            EntryID.Text = viewModel.Location.Id;
            EntryPhone.Text = viewModel.Location.Phone;

            // Sunday

            if (viewModel.Location.StartSunday == null || viewModel.Location.EndSunday == null)
            {
                // A day counts as closed when either end is missing. The pickers are set to 08:00
                // and 20:00, so unticking the box gives a range that passes IsValid.
                CheckBoxCloseSunday.IsChecked = true;
                TimePickerStartSunday.Time = new TimeSpan(8, 0, 0);
                TimePickerEndSunday.Time = new TimeSpan(20, 0, 0);
            }
            else
            { 
                // The stored time of day is taken as written, without converting it to the
                // device's time zone.
                TimePickerStartSunday.Time = viewModel.Location.StartSunday.Value.DateTime.TimeOfDay;
                TimePickerEndSunday.Time = viewModel.Location.EndSunday.Value.DateTime.TimeOfDay;
                CheckBoxCloseSunday.IsChecked = false;
            }

            // Monday

            if (viewModel.Location.StartMonday == null || viewModel.Location.EndMonday == null)
            {
                CheckBoxCloseMonday.IsChecked = true;
                TimePickerStartMonday.Time = new TimeSpan(8, 0, 0);
                TimePickerEndMonday.Time = new TimeSpan(20, 0, 0);
            }
            else
            {
                TimePickerStartMonday.Time = viewModel.Location.StartMonday.Value.DateTime.TimeOfDay;
                TimePickerEndMonday.Time = viewModel.Location.EndMonday.Value.DateTime.TimeOfDay;
                CheckBoxCloseMonday.IsChecked = false;
            }

            // Tuesday

            if (viewModel.Location.StartTuesday == null || viewModel.Location.EndTuesday == null)
            {
                CheckBoxCloseTuesday.IsChecked = true;
                TimePickerStartTuesday.Time = new TimeSpan(8, 0, 0);
                TimePickerEndTuesday.Time = new TimeSpan(20, 0, 0);
            }
            else
            {
                TimePickerStartTuesday.Time = viewModel.Location.StartTuesday.Value.DateTime.TimeOfDay;
                TimePickerEndTuesday.Time = viewModel.Location.EndTuesday.Value.DateTime.TimeOfDay;
                CheckBoxCloseTuesday.IsChecked = false;
            }

            // Wednesday

            if (viewModel.Location.StartWednesday == null || viewModel.Location.EndWednesday == null)
            {
                CheckBoxCloseWednesday.IsChecked = true;
                TimePickerStartWednesday.Time = new TimeSpan(8, 0, 0);
                TimePickerEndWednesday.Time = new TimeSpan(20, 0, 0);
            }
            else
            {
                TimePickerStartWednesday.Time = viewModel.Location.StartWednesday.Value.DateTime.TimeOfDay;
                TimePickerEndWednesday.Time = viewModel.Location.EndWednesday.Value.DateTime.TimeOfDay;
                CheckBoxCloseWednesday.IsChecked = false;
            }

            // Thursday

            if (viewModel.Location.StartThursday == null || viewModel.Location.EndThursday == null)
            {
                CheckBoxCloseThursday.IsChecked = true;
                TimePickerStartThursday.Time = new TimeSpan(8, 0, 0);
                TimePickerEndThursday.Time = new TimeSpan(20, 0, 0);
            }
            else
            {
                TimePickerStartThursday.Time = viewModel.Location.StartThursday.Value.DateTime.TimeOfDay;
                TimePickerEndThursday.Time = viewModel.Location.EndThursday.Value.DateTime.TimeOfDay;
                CheckBoxCloseThursday.IsChecked = false;
            }

            // Friday

            if (viewModel.Location.StartFriday == null || viewModel.Location.EndFriday == null)
            {
                CheckBoxCloseFriday.IsChecked = true;
                TimePickerStartFriday.Time = new TimeSpan(8, 0, 0);
                TimePickerEndFriday.Time = new TimeSpan(20, 0, 0);
            }
            else
            {
                TimePickerStartFriday.Time = viewModel.Location.StartFriday.Value.DateTime.TimeOfDay;
                TimePickerEndFriday.Time = viewModel.Location.EndFriday.Value.DateTime.TimeOfDay;
                CheckBoxCloseFriday.IsChecked = false;
            } 

            // Saturday

            if (viewModel.Location.StartSaturday == null || viewModel.Location.EndSaturday == null)
            {
                CheckBoxCloseSaturday.IsChecked = true;
                TimePickerStartSaturday.Time = new TimeSpan(8, 0, 0);
                TimePickerEndSaturday.Time = new TimeSpan(20, 0, 0);
            }
            else
            {
                TimePickerStartSaturday.Time = viewModel.Location.StartSaturday.Value.DateTime.TimeOfDay;
                TimePickerEndSaturday.Time = viewModel.Location.EndSaturday.Value.DateTime.TimeOfDay;
                CheckBoxCloseSaturday.IsChecked = false;
            }

            // Reached after every field and all seven days have been copied to the controls.
            return true;
        }
        catch (Exception ex)
        {
            // Stops the indicator that OnAppearing may have started, because the caller's own line
            // that stops it runs only after this method returns.
            BusyIndicator1.IsRunning = false;
            var message = await AppHelper.CheckError(ex);
            await DisplayAlert(Error, message, OK);
        }


        // Reached only after an error was caught and its alert shown. The exception is not
        // rethrown, so callers go on as if the load had worked.
        return true;
    }

    /// <summary>
    /// Builds one message that lists every failed check instead of stopping at the first. Each
    /// message is added on its own line, and an empty result means the form is valid.
    /// </summary>
    public string IsValid()
    {
        var message = new StringBuilder();

        if (string.IsNullOrEmpty(EntryName.Text))
        {
            message.AppendLine(NameRequired);
        }

        // Email is required and must also pass AppHelper.IsValidEmail, so an address is reported
        // either as missing or as not valid, never both.
        if (!string.IsNullOrEmpty(EntryEmail.Text))
        {
            if (!AppHelper.IsValidEmail(EntryEmail.Text))
            {
                message.AppendLine(EmailNotValid);
            }
        }
        else
        {
            message.AppendLine(EmailRequired);
        }

        // Check times

        if (CheckBoxCloseSunday.IsChecked != true && TimePickerStartSunday.Time >= TimePickerEndSunday.Time)
        {
            // Only days not ticked as closed are checked. Start must be strictly before end, so
            // equal times fail, and so does a range crossing midnight such as 22:00 to 02:00. The
            // @day placeholder in CheckTime is replaced with the day's name.
            message.AppendLine(CheckTime.Replace("@day", Sunday));
        }

        if (CheckBoxCloseMonday.IsChecked != true && TimePickerStartMonday.Time >= TimePickerEndMonday.Time)
        {
            message.AppendLine(CheckTime.Replace("@day", Monday));
        }

        if (CheckBoxCloseTuesday.IsChecked != true && TimePickerStartTuesday.Time >= TimePickerEndTuesday.Time)
        {
            message.AppendLine(CheckTime.Replace("@day", Tuesday));
        }

        if (CheckBoxCloseWednesday.IsChecked != true && TimePickerStartWednesday.Time >= TimePickerEndWednesday.Time)
        {
            message.AppendLine(CheckTime.Replace("@day", Wednesday));
        }

        if (CheckBoxCloseThursday.IsChecked != true && TimePickerStartThursday.Time >= TimePickerEndThursday.Time)
        {
            message.AppendLine(CheckTime.Replace("@day", Thursday));
        }

        if (CheckBoxCloseFriday.IsChecked != true && TimePickerStartFriday.Time >= TimePickerEndFriday.Time)
        {
            message.AppendLine(CheckTime.Replace("@day", Friday));
        }

        if (CheckBoxCloseSaturday.IsChecked != true && TimePickerStartSaturday.Time >= TimePickerEndSaturday.Time)
        {
            // Each failed day adds its own line. If Monday and Saturday are both wrong, the
            // message holds two CheckTime lines, one naming each day.
            message.AppendLine(CheckTime.Replace("@day", Saturday));
        }


        // AppendLine ends each message with a line break, so the alert shows one problem per line.
        // When nothing was appended the result is an empty string.
        return message.ToString();
    }

    #endregion
}
