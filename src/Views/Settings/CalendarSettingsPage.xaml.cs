/*
 * Loads the calendar settings into the page's controls the first time the page appears, then
 * writes the edited values back when Save is tapped. Loading runs through OnAppearing into
 * GetData, which fetches the setting through the view model and copies each field into a combo
 * box, time picker or check box. Saving runs the other way: it validates the two times, copies
 * control values into viewModel.Setting and sends it through UpdateSettings. Cancel simply calls
 * GetData again, which overwrites any edits on screen.
 */
using System.Text;
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.Views.Settings;

public partial class CalendarSettingsPage : ContentPage
{
    /// <summary>
    /// Set to true after the first pass through OnAppearing, so later appearances, such as coming
    /// back from another page, do not fetch again.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// Keeps a second OnAppearing call from starting another load while the first is still
    /// awaiting.
    /// </summary>
    private bool isLoading;

    public CalendarSettingsPage()
    {
        InitializeComponent();

    }

    protected async override void OnAppearing()
    {
        try
        {
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                base.OnAppearing();

                // Without a connection only an alert is shown, but lines below still mark the page
                // as loaded, so no fetch happens on a later appearance.
                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;
                    var viewModel = BindingContext as CalendarSettingsViewModel;
                    // These are called before GetData, which then selects combo box items using
                    // values from the view model.
                    viewModel.GetReminders();
                    viewModel.GetAppointmentViews();
                    await GetData();
                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
                isLoading = false;
                isLoaded = true;
            }
        }
        catch (Exception ex)
        {
            // Both flags are cleared so the next appearance tries the whole load again.
            isLoaded = false;
            isLoading = false;
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
        }
    }

    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            // IsBusy ignores repeated taps while a save is running. Each failure branch resets it
            // so the user can try again.
            if (!IsBusy)
            {
                IsBusy = true;
                // An empty string from IsValid means every check passed.
                string msg = IsValid();
                if (string.IsNullOrEmpty(msg))
                {
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;
                        var viewModel = BindingContext as CalendarSettingsViewModel;

                        var reminder = ComboBoxDefaultReminder.SelectedItem as Interval;
                        // If nothing is selected, the stored reminder value is left as it was.
                        if (reminder != null)
                            viewModel.Setting.DefaultReminder = reminder.Oid;

                        var appointmentView = ComboBoxDefaultView.SelectedItem as AppointmentView;
                        if (appointmentView != null)
                            viewModel.Setting.DefaultAppointmentView = appointmentView.Oid;

                        viewModel.Setting.Audit = CheckBoxAudit.IsChecked;
                        // Only the picker's time of day matters, and today's date is attached. A
                        // picker at 09:30 gives today at 09:30:00.
                        viewModel.Setting.StartTimeCalendar = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, TimePickerStartTimeCalendar.Time.Value.Hours, TimePickerStartTimeCalendar.Time.Value.Minutes, TimePickerStartTimeCalendar.Time.Value.Seconds);
                        viewModel.Setting.EndTimeCalendar = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, TimePickerEndTimeCalendar.Time.Value.Hours, TimePickerEndTimeCalendar.Time.Value.Minutes, TimePickerEndTimeCalendar.Time.Value.Seconds);
                        viewModel.Setting.DefaultReminderNavigation = null;
                        viewModel.Setting.DefaultAppointmentViewNavigation = null;
                        await CalendarSettingsViewModel.UpdateSettings(viewModel.Setting);
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
                        // The route ".." moves back one level in the Shell navigation stack.
                        await Shell.Current.GoToAsync("..");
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
                    await DisplayAlert(AppResources.AppName, msg, AppResources.OK);
                }
            }
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            var msg = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, msg, AppResources.OK);
        }
    }

    /// <summary>
    /// Reloads the stored settings, which throws away any unsaved edits on the page.
    /// </summary>
    private async void ToolbarItemCancel_Clicked(object sender, EventArgs e)
    {
        await GetData();
    }

    private async Task<bool> GetData()
    {
        try
        {
            var viewModel = BindingContext as CalendarSettingsViewModel;
            // The setting is replaced before the controls are filled, so every line below reads
            // the freshly fetched values. Errors are shown in an alert and are not rethrown.
            viewModel.Setting = await CalendarSettingsViewModel.GetSetting();
            ComboBoxDefaultReminder.SelectedItem = viewModel.GetReminder();
            ComboBoxDefaultView.SelectedItem = viewModel.GetAppointmentView();
            // TimeOfDay drops the date part. Save rebuilds the full value from today's date and
            // this time.
            TimePickerStartTimeCalendar.Time = viewModel.Setting.StartTimeCalendar.Value.TimeOfDay;
            TimePickerEndTimeCalendar.Time = viewModel.Setting.EndTimeCalendar.Value.TimeOfDay;
            CheckBoxAudit.IsChecked = viewModel.Setting.Audit;
            return true;
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;
            var msg = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, msg, AppResources.OK);
        }
        return true;
    }

    public string IsValid()
    {
        StringBuilder sb = new StringBuilder();
        // Equal times also fail this check. For example, a start of 18:00 with an end of 09:00
        // adds the StartEndPeriod message.
        if(TimePickerStartTimeCalendar.Time >= TimePickerEndTimeCalendar.Time)
        {
            sb.AppendLine(AppResources.StartEndPeriod);
        }
        return sb.ToString();
    }
}
