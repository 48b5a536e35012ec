/*
 * Drives a calendar page: it loads appointment statuses, staff and appointments through the bound
 * CalendarViewModel, turns them into AppointmentDTO items for a Syncfusion scheduler, and opens
 * the detail or history page through Shell navigation. Two flags coordinate loading: isLoading
 * stops a second OnAppearing from starting a fetch while one is running, and isLoaded keeps later
 * appearances from fetching again until a navigation or an error clears it. The picker handlers
 * refilter the data already fetched, but only once isLoaded is set, so the picker values assigned
 * during the first load trigger no extra loads. The scheduler-tap and add-button handlers use the
 * page's IsBusy to ignore repeated taps.
 */
using Dorrimex.Maui.DTOs;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.ViewModels;
using System.Collections.ObjectModel;
using System.Text;

namespace Dorrimex.Maui.Views.Appointment;

public partial class CalendarPage : ContentPage
{
    #region Fields

    /// <summary>
    /// Set only after a full successful load; cleared before every navigation away and on load
    /// errors, so coming back to the page fetches fresh data.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// True only while OnAppearing is running a load, so an overlapping appearance returns without
    /// doing anything.
    /// </summary>
    private bool isLoading;
    #endregion Fields

    #region Constructors

    public CalendarPage()
    {
        InitializeComponent();
        // Registers by name the two pages that the toolbar, the add button and scheduler taps
        // navigate to.
        RegisterRoutes();
    }

    #endregion Constructors

    #region Methods

    private void RegisterRoutes()
    {
        Routing.RegisterRoute(nameof(Views.Appointment.AppointmentDetailPage), typeof(Views.Appointment.AppointmentDetailPage));
        Routing.RegisterRoute(nameof(Views.Appointment.AppointmentHistoryPage), typeof(Views.Appointment.AppointmentHistoryPage));
    }

    protected override async void OnAppearing()
    {
        try
        {
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                base.OnAppearing();
                if (AppHelper.IsInternetAvalaible())
                {

                    BusyIndicator1.IsRunning = true;
                    // The scheduler does not offer dates earlier than today.
                    Schedule1.MinimumDateTime = DateTime.Today;
                    var vm = BindingContext as CalendarViewModel;
                    vm.GetAppointmentStatus();
                    // The status returned here becomes the initial filter; isLoaded is still
                    // false, so the picker's change handler does not reload.
                    PickerStatus.SelectedItem = vm.GetAppointmentStatu();
                    await vm.GetStaffs();
                    // Preselects the first staff entry before the data is fetched and filtered.
                    PickerStaff.SelectedIndex = 0;
                    await GetData();
                    BusyIndicator1.IsRunning = false;
                    isLoaded = true;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(Dorrimex.Maui.Resources.Strings.AppResources.AppName, Dorrimex.Maui.Resources.Strings.AppResources.NoInternet, Dorrimex.Maui.Resources.Strings.AppResources.OK);
                }
                // Also reached when there is no connection; the page then stays unloaded so the
                // next appearance fetches again.
                isLoading = false;
            }
        }
        catch (Exception ex)
        {
            // Both flags are reset so the next appearance retries the whole load.
            isLoaded = false;
            isLoading = false;
            BusyIndicator1.IsRunning = false;
            var x = await AppHelper.CheckError(ex);
            await DisplayAlert(Dorrimex.Maui.Resources.Strings.AppResources.Error, x, Dorrimex.Maui.Resources.Strings.AppResources.OK);
        }
    }

    #endregion Methods

    #region Events Handlers

    private void ToolbarItemFilter_Clicked(object sender, EventArgs e)
    {
        FrameFilter.IsVisible = !FrameFilter.IsVisible;
    }

    private async void ToolbarItemHistory_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Clearing isLoaded makes OnAppearing reload when the user comes back from the history
            // page.
            isLoaded = false;
            await Shell.Current.GoToAsync(nameof(Views.Appointment.AppointmentHistoryPage));
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;
            var x = await AppHelper.CheckError(ex);
            await DisplayAlert(Dorrimex.Maui.Resources.Strings.AppResources.Error, x, Dorrimex.Maui.Resources.Strings.AppResources.OK);
        }
    }

    private async void ImageButtonAdd_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;
                // Navigation to an empty detail page happens only if creating appointments is
                // allowed; otherwise a not-authorized alert is shown.
                if (AuthenticationService.Create(DorleVo.Data.Enums.EntityEnum.Appointment))
                {
                    IsBusy = false;
                    isLoaded = false;
                    await Shell.Current.GoToAsync(nameof(Views.Appointment.AppointmentDetailPage));
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    IsBusy = false;
                    await DisplayAlert(Dorrimex.Maui.Resources.Strings.AppResources.AppName, Dorrimex.Maui.Resources.Strings.AppResources.CreateNotAuthorized, Dorrimex.Maui.Resources.Strings.AppResources.OK);
                }

            }
        }
        catch
        {
            BusyIndicator1.IsRunning = false;
            IsBusy = false;
        }
    }

    /// <summary>
    /// Fetches again whether or not isLoaded is set, and leaves the flags untouched.
    /// </summary>
    private async void ToolbarItemRefresh_Clicked(object sender, EventArgs e)
    {
        try
        {
            BusyIndicator1.IsRunning = true;
            await GetData();
            BusyIndicator1.IsRunning = false;
        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;
            var x = await AppHelper.CheckError(ex);
            await DisplayAlert(Dorrimex.Maui.Resources.Strings.AppResources.Error, x, Dorrimex.Maui.Resources.Strings.AppResources.OK);
        }
    }
    /// <summary>
    /// Asks the view model for data starting today, then rebuilds the scheduler items without the
    /// resource view. Errors are shown here and the method still returns true, so callers' catch
    /// blocks never see them.
    /// </summary>
    private async Task<bool> GetData()
    {
        try
        {

            var vm = BindingContext as CalendarViewModel;
            await vm.GetData(DateTime.Today);

            LoadData(false);

        }
        catch (Exception ex)
        {
            BusyIndicator1.IsRunning = false;
            var x = await AppHelper.CheckError(ex);
            await DisplayAlert(Dorrimex.Maui.Resources.Strings.AppResources.Error, x, Dorrimex.Maui.Resources.Strings.AppResources.OK);
        }
        return true;
    }

    /// <summary>
    /// An empty or null staff colour falls back to "#0078D7". The text stays white and Id holds the
    /// staff Oid as a string.
    /// </summary>
    public static EmployeeDTO GetResouce(NorroLor.Staff staff)
    {
        EmployeeDTO item = new EmployeeDTO();

        string color = !string.IsNullOrEmpty(staff.Color) ? staff.Color : "#0078D7";

        item.Name = staff.Name;
        item.BackgroundColor = new SolidColorBrush(Microsoft.Maui.Graphics.Color.FromArgb(color));
        item.Id = staff.Oid.ToString();
        item.ForegroundColor = new SolidColorBrush(Microsoft.Maui.Graphics.Colors.White);
        return item;
    }
    /// <summary>
    /// Returns an empty collection when no staff list is held in memory.
    /// </summary>
    public static ObservableCollection<EmployeeDTO> GetResources()
    {
        ObservableCollection<EmployeeDTO> items = new ObservableCollection<EmployeeDTO>();
        if (InMemoryDataService.Staffs != null)
        {

            foreach (var staff in InMemoryDataService.Staffs)
            {
                items.Add(GetResouce(staff));
            }
        }
        return items;
    }
    /// <summary>
    /// Both scheduler sources are cleared first and the list is assigned only when it is complete.
    /// Every caller in this page passes false, so no resources are shown. A picker item of another
    /// type casts to null before it is passed to DoQuery.
    /// </summary>
    private void LoadData(bool showResource)
    {
        try
        {
            Schedule1.AppointmentsSource = null;
            Schedule1.ResourceView.Resources = null;
            if (showResource)
            {
                Schedule1.ResourceView.Resources = GetResources();
            }
            var vm = BindingContext as CalendarViewModel;
            vm.DoQuery(PickerStatus.SelectedItem as NorroLor.AppointmentStatus, PickerStaff.SelectedItem as NorroLor.Staff);
            var items = new List<AppointmentDTO>();
            foreach (var appointment in vm.Appointments)
            {
                var appointmentItem = new AppointmentDTO()
                {
                    Oid = appointment.Oid,
                    Start = appointment.Start.LocalDateTime,
                    End = appointment.End.LocalDateTime,
                    Background = AppointmentService.GetColor(appointment),
                    Resources = new ObservableCollection<Object> { appointment.Staff.ToString() }
                };
                // Null when the appointment has no staff navigation; it is still appended to the
                // detail text.
                appointmentItem.Staff = appointment.StaffNavigation?.Name;
                // Detail text is "staff | service | customer". With no service the Break text
                // takes its place, and with no customer only "staff | service" remains.
                var detail = new StringBuilder();

                detail.Append(appointmentItem.Staff);
                if (appointment.ServiceNavigation != null)
                {
                    appointmentItem.Service = appointment.ServiceNavigation.Name;
                }
                else
                {
                    appointmentItem.Service = Dorrimex.Maui.Resources.Strings.AppResources.Break;
                }
                detail.Append($" | {appointmentItem.Service}");

                if (appointment.CustomerNavigation != null)
                {
                    appointmentItem.Customer = appointment.CustomerNavigation.Name;
                    detail.Append($" | {appointmentItem.Customer}");
                }
                else
                {
                    appointmentItem.Customer = string.Empty;
                }
                appointmentItem.Detail = detail.ToString();
                items.Add(appointmentItem);
            }
            Schedule1.AppointmentsSource = items;
        }
        catch
        {
            // The error is rethrown to the caller (GetData or a picker handler), which decides
            // what to show.
            throw;
        }
    }

    /// <summary>
    /// A tap on an appointment opens that appointment's full entity, looked up by Oid. A tap on an
    /// empty cell with a date opens a new appointment starting at that date. Any other tap does
    /// nothing.
    /// </summary>
    private async void Schedule1_Tapped(object sender, Syncfusion.Maui.Scheduler.SchedulerTappedEventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;
                NorroLor.Appointment appointment = null;
                if (e.Appointments != null)
                {
                    var appointmentItem = e.Appointments.FirstOrDefault() as AppointmentDTO;
                    var vm = BindingContext as CalendarViewModel;
                    appointment = vm.GetAppointment(appointmentItem.Oid);

                }
                else if (e.Date.HasValue)
                {
                    appointment = new NorroLor.Appointment() { Start = e.Date.Value };
                }
                if (appointment != null)
                {
                    // The detail page receives the appointment under the key "Appointment".
                    var parameter = new Dictionary<string, Object> { { nameof(NorroLor.Appointment), appointment } };
                    IsBusy = false;
                    isLoaded = false;
                    await Shell.Current.GoToAsync(nameof(Views.Appointment.AppointmentDetailPage), parameter);
                }
                // Also reached when nothing was tapped, so the busy flag never stays set.
                IsBusy = false;
            }
        }
        catch
        {
            IsBusy = false;
        }
    }

    private void PickerStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Ignored until the first load has finished. After that, the current selections refilter
        // the data the view model already holds, without a new fetch.
        if (isLoaded)
        {
            BusyIndicator1.IsRunning = true;
            LoadData(false);
            BusyIndicator1.IsRunning = false;
        }
    }

    /// <summary>
    /// Same behaviour as the status picker: a staff change only refilters the loaded appointments
    /// once isLoaded is true.
    /// </summary>
    private void PickerStaff_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (isLoaded)
        {
            BusyIndicator1.IsRunning = true;
            LoadData(false);
            BusyIndicator1.IsRunning = false;
        }
    }

    #endregion Events Handlers
}
