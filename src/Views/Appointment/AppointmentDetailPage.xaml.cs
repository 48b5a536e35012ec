/*
 * Drives the page that shows, edits and creates one appointment bound to an
 * AppointmentDetailViewModel. OnAppearing loads the choice lists once, selects the stored values,
 * and for an existing appointment calls Update to restore the date, time, note and duration and to
 * snapshot lastDate and lastStatus. Saving runs IsValid, builds start and end offsets from the
 * pickers via SetEndTime, copies the selections into the appointment, then either updates it and
 * may send a changed-date or cancellation notice compared against that snapshot, or creates it
 * with a new Oid and calls CreateReminder. The isLoaded flag ties the parts together: it keeps the
 * customer handler quiet during loading and is cleared before opening the new-customer page so the
 * whole load runs again on return.
 */
using System.Text;
using CommunityToolkit.Maui.Views;
using DorleVo.Data.Enums;
using Newtonsoft.Json.Linq;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Dorrimex.Maui.Views.Customer;

namespace Dorrimex.Maui.Views.Appointment;

public partial class AppointmentDetailPage : ContentPage
{

    /// <summary>
    /// Local start time captured in Update and refreshed after an update notice is sent; Save
    /// compares the new start against it to decide whether to send AppointmentUpdated.
    /// </summary>
    DateTime lastDate;
    /// <summary>
    /// Status Oid captured in Update and set again after a cancellation notice; Save sends that
    /// notice only when the chosen status differs from this value.
    /// </summary>
    int? lastStatus;
    /// <summary>
    /// Becomes true once a load finishes; it stops later appearances from reloading and keeps
    /// ComboBoxCustomer_SelectionChanged from acting on selections made while loading. It is
    /// cleared on a load error and before the new-customer page opens.
    /// </summary>
    private bool isLoaded=false;
    /// <summary>
    /// Set while the awaited load in OnAppearing is running, so an appearance that arrives mid-load
    /// does not start a second one.
    /// </summary>
    private bool isLoading=false;
    public AppointmentDetailPage()
    {
        InitializeComponent();
        // Registering the route here lets the Shell resolve the nameof(CustomerNewPage) route that
        // the new-customer tap navigates to.
        RegisterRoutes();
    }
    void RegisterRoutes()
    {
        Routing.RegisterRoute(nameof(CustomerNewPage), typeof(CustomerNewPage));
    }
    protected override async void OnAppearing()
    {
        try
        {
            // Both flags must be false, so the body, including base.OnAppearing, runs only on the
            // first appearance or after isLoaded has been reset.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                base.OnAppearing();
                // When offline no data is fetched and only a message is shown, yet the flags below
                // still mark the page as loaded.
                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;


                    var viewModel = BindingContext as AppointmentDetailViewModel;

                    // An existing appointment (non-empty Oid), or a new one starting today or
                    // later, shows its stored start in local time. Only a new appointment with a
                    // past start falls back to now: a draft starting yesterday opens at the
                    // current date and time.
                    if (viewModel.Appointment.Oid!= Guid.Empty || viewModel.Appointment.Start>=DateTime.Today)
                    {
                        DatePickerDate.Date = viewModel.Appointment.Start.LocalDateTime;
                        TimePickerStart.Time = viewModel.Appointment.Start.LocalDateTime.TimeOfDay;
                    }
                    else
                    {
                        DatePickerDate.Date = DateTime.Now;
                        TimePickerStart.Time = DateTime.Now.TimeOfDay;
                    } 

                    // The first three calls are synchronous and the rest awaited; every list is
                    // fetched before any SelectedItem is assigned below.
                    viewModel.GetReminders();
                    viewModel.GetAppointmentStatus();
                    viewModel.GetDurations();
                    await viewModel.GetCancellationReasons();
                    await viewModel.GetStaffs();
                    await viewModel.GetCustomers();
                    await viewModel.GetServices();


                    // These assignments happen while isLoaded is still false, so the customer
                    // handler neither clears the pet nor reloads pets for them.
                    ComboBoxReminder.SelectedItem = viewModel.GetReminder();
                    ComboBoxStatus.SelectedItem = viewModel.GetAppointmentStatu();
                    ComboBoxCancellationReason.SelectedItem = viewModel.GetCancellationReason();
                    ComboBoxCustomer.SelectedItem = viewModel.GetCustomer();
                    ComboBoxService.SelectedItem = viewModel.GetService();
                    ComboBoxStaff.SelectedItem = viewModel.GetStaff();


                    // Pets are fetched only for a stored customer; otherwise the pet list is
                    // filled later, when a customer is picked after loading.
                    if (viewModel.Appointment.Customer != null)
                    {
                        await viewModel.GetPets(viewModel.Appointment.Customer);

                        ComboBoxPet.SelectedItem = viewModel.GetPet();
                    }

                    // An existing appointment goes through Update, which also picks its duration
                    // from the stored start and end; a new one takes the view model's default
                    // duration and has its staff selected again.
                    if (viewModel.Appointment?.Oid != Guid.Empty)
                    {
                        await Update();
                    }
                    else
                    {
                        ComboBoxDuration.SelectedItem = viewModel.GetDuration();

                        ComboBoxStaff.SelectedItem = viewModel.GetStaff();
                    }
                    BusyIndicator1.IsRunning = false;

                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
                // Marking the page loaded here is what arms the customer selection handler.
                isLoading= false;
                isLoaded= true;
            }
        }
        catch (Exception ex)
        {
            // Clearing both flags lets the next appearance retry the whole load from the start.
            isLoaded = false;
            isLoading= false;
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
        }
    }

    async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Save does nothing while the page's IsBusy is set.
            if (!IsBusy)
            {
                // IsValid returns an empty string when every check passes; otherwise it returns
                // one message line per failed check, all shown together in one alert.
                string isValid = await IsValid();

                if (string.IsNullOrEmpty(isValid))
                {
                    BusyIndicator1.IsRunning = true;
                    var viewModel = BindingContext as AppointmentDetailViewModel;

                    // The picked date and time are stored with the device's offset on that date,
                    // as every reader takes them back through LocalDateTime; ToUniversalTime below
                    // gives the same instant in UTC.
                    var start = new DateTimeOffset(DatePickerDate.Date.Value.Year, DatePickerDate.Date.Value.Month, DatePickerDate.Date.Value.Day,TimePickerStart.Time.Value.Hours,
                        TimePickerStart.Time.Value.Minutes, 0, TimeZoneInfo.Local.GetUtcOffset(DatePickerDate.Date.Value.Date + TimePickerStart.Time.Value));

                    // SetEndTime adds the chosen duration to the picked start time on the same
                    // date: a 10:30 start with _1Hour15Minute ends at 11:45, at the local offset
                    // for that moment.
                    var end = SetEndTime();


                    // All navigation objects are cleared before saving; after an update, customer,
                    // staff and service are attached again for NotificationService.Send, while
                    // LocationNavigation stays null.
                    viewModel.Appointment.AppointmentStatusNavigation = null;
                    viewModel.Appointment.LocationNavigation = null;
                    viewModel.Appointment.CustomerNavigation = null;
                    viewModel.Appointment.ResourceNavigation = null;
                    viewModel.Appointment.StaffNavigation = null;
                    viewModel.Appointment.ServiceNavigation = null;
                    viewModel.Appointment.PetNavigation = null;


                    // IsValid has already demanded a status, a service, a customer and a staff
                    // selection, so the save reaches these lines only with all four selected.
                    var staff = ComboBoxStaff.SelectedItem as NorroLor.Staff;
                    var status = ComboBoxStatus.SelectedItem as NorroLor.AppointmentStatus;
                    var customer = ComboBoxCustomer.SelectedItem as NorroLor.Customer;
                    var service = ComboBoxService.SelectedItem as NorroLor.Service;

                    viewModel.Appointment.Start = start;
                    // DateUtc holds the same instant as Start at zero offset: a 14:00 start at
                    // +02:00 is stored as 12:00 +00:00.
                    viewModel.Appointment.DateUtc = start.ToUniversalTime();
                    viewModel.Appointment.End = end;
                    viewModel.Appointment.Customer = customer.Oid;
                    viewModel.Appointment.Note = EntryNote.Text;
                    viewModel.Appointment.AppointmentStatus = status.Oid;
                    // The location comes from the signed-in user, not from the page; an unset
                    // value gives the type's default.
                    viewModel.Appointment.Location = AuthenticationService.AuthenticatedUser.Location.GetValueOrDefault();
                    viewModel.Appointment.Staff = staff.Oid;
                    viewModel.Appointment.Service = service.Oid;

                    // Reminder, cancellation reason and pet overwrite the stored values only when
                    // something is selected; with no selection the appointment keeps whatever it
                    // already had.
                    var selectedReminder = ComboBoxReminder.SelectedItem as NorroLor.Interval;

                    if (selectedReminder != null)
                    {

                        viewModel.Appointment.Reminder = selectedReminder.Oid;
                    }

                    // A null or empty note is stored as an empty string rather than null.
                    if (string.IsNullOrEmpty(viewModel.Appointment.Note))
                    {
                        viewModel.Appointment.Note = string.Empty;
                    }

                    var selectedCancellationReason = ComboBoxCancellationReason.SelectedItem as NorroLor.CancellationReason;

                    if (selectedCancellationReason != null)
                    {
                        viewModel.Appointment.CancellationReason = selectedCancellationReason.Oid;
                    }

                    var selectedPet = ComboBoxPet.SelectedItem as NorroLor.Pet;

                    if (selectedPet != null)
                    {
                        viewModel.Appointment.Pet = selectedPet.Oid;
                    }

                    // A non-empty Oid marks an appointment that already exists; an empty Oid leads
                    // to the create branch.
                    if (viewModel.Appointment != null && viewModel.Appointment.Oid != Guid.Empty)
                    {
                        await AppointmentDetailViewModel.Update(viewModel.Appointment);
                        // Reattached after the update so the notification below can read customer,
                        // staff and service.
                        viewModel.Appointment.CustomerNavigation = customer;
                        viewModel.Appointment.StaffNavigation = staff;
                        viewModel.Appointment.ServiceNavigation = service;

                        // lastDate holds the local start and Start carries the local offset, so an
                        // unchanged date compares equal.
                        if (viewModel.Appointment.Start != lastDate)
                        {
                            lastDate = viewModel.Appointment.Start.LocalDateTime;
                            await NotificationService.Send(NotificationTypeEnum.AppointmentUpdated, string.Empty, viewModel.Appointment, viewModel.Appointment.CustomerNavigation, viewModel.Appointment.StaffNavigation,
                                                        viewModel.Appointment.ServiceNavigation, viewModel.Appointment.LocationNavigation, null, string.Empty, false);
                        }
                        else if (status.Oid != lastStatus && status.Code == 6)
                        {
                            // Because this is an else-if, a save that changes the date and also
                            // sets status code 6 sends only the updated notice.
                            lastStatus = status.Oid;
                            await NotificationService.Send(NotificationTypeEnum.AppointmentCanceled, string.Empty, viewModel.Appointment, viewModel.Appointment.CustomerNavigation,
                                                        viewModel.Appointment.StaffNavigation, viewModel.Appointment.ServiceNavigation, viewModel.Appointment.LocationNavigation, null, string.Empty, false);
                        }

                        await DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);



                        await Shell.Current.GoToAsync("..");
                    }
                    else
                    {
                        // A new appointment gets the user's company and a fresh Oid before it is
                        // created.
                        viewModel.Appointment.Company = AuthenticationService.AuthenticatedUser.Company;
                           viewModel.Appointment.Oid = Guid.NewGuid();

                        await viewModel.New(viewModel.Appointment);
                        viewModel.Appointment.CustomerNavigation = customer;

                        // CreateReminder's result is not checked, so a failed reminder still ends
                        // with the success message and navigation back.
                        await CreateReminder();

                        BusyIndicator1.IsRunning = false;

                        await DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);


                        await Shell.Current.GoToAsync("..");

                    }

                }
                else
                {
                    // Validation failed: nothing has been written to the appointment, and the
                    // messages are shown while the page stays open.
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, isValid, AppResources.OK);
                }
            }
        }
        catch (Exception ex)
        {
            // Any error during save clears the busy state and shows the message from
            // AppHelper.CheckError; the page stays open.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            var checkError = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, checkError, AppResources.OK);
        }
    }

    /// <summary>
    /// Sends a reminder notice for a new appointment when a reminder is selected, both customer
    /// checks allow messaging, a reminder notification setting exists and enough time is left
    /// before the start. It returns the send result, true when nothing needs sending, and false on
    /// any exception.
    /// </summary>
    async Task<bool> CreateReminder()
    {
        try
        {

            var viewModel = BindingContext as AppointmentDetailViewModel;

            if (ComboBoxReminder.SelectedItem != null)
            {
                // The customer stored on the appointment and the customer selected in the combo
                // box must both allow messaging.
                if (viewModel.Appointment.Customer.HasValue && viewModel.Appointment.CustomerNavigation != null && viewModel.Appointment.CustomerNavigation.MessageType > 0)
                {
                    if (ComboBoxReminder.SelectedItem is NorroLor.Interval reminder)
                    {
                        var customer = ComboBoxCustomer.SelectedItem as NorroLor.Customer;

                        // A message type code or a reminder code of 0 or less means no reminder is
                        // sent.
                        if (customer != null && JsonFileService.GetMessageTypeByOid(customer.MessageType).Code > 0 && reminder.Code > 0)
                        {
                            var notifications = await NotificationService.GetNotification(NotificationTypeEnum.Reminder);

                            // Without a reminder notification setting nothing is sent, and the
                            // method still returns true.
                            if (notifications != null)
                            {
                                // The start is rebuilt as a plain local date and time so it can be
                                // compared with DateTime.Now.
                                var date = new DateTime(DatePickerDate.Date.Value.Year, DatePickerDate.Date.Value.Month, DatePickerDate.Date.Value.Day, TimePickerStart.Time.Value.Hours,
                                                     TimePickerStart.Time.Value.Minutes, 0);

                                // On the save path Reminder was already set to the selected item's
                                // Oid, so there this test passes only when Operation is New.
                                if (viewModel.Appointment != null && (viewModel.Appointment.Operation == NorroLor.Operation.New || viewModel.Appointment.Reminder != reminder.Oid))
                                {
                                    // diff is the number of minutes until the start: with the
                                    // start three hours away it is 180, and if ConvertReminder
                                    // returned 1440 that would fall short and nothing would be
                                    // sent.
                                    var diff = date.Subtract(DateTime.Now).TotalMinutes;
                                                                        
                                    var remainder = NotificationService.ConvertReminder(reminder);

                                    if (diff >= remainder)
                                    {
                                        return await NotificationService.Send(NotificationTypeEnum.Reminder, string.Empty, viewModel.Appointment, viewModel.Appointment.CustomerNavigation, null,
                                                                    null, null, null, string.Empty, true);
                                    }
                                }

                                 
                            }

                        }
                    }
                }
            }
            // Reached whenever a condition above skips the send, so true here does not mean a
            // reminder went out.
            return true;
        }
        catch
        {
            // Any exception, including from Send, becomes false with no message to the user.
            return false;
        }
    }

    /// <summary>
    /// Collects every validation failure as a line of text and returns them together, or an empty
    /// string when all checks pass. Schedule checks apply only to new appointments, and reminder
    /// checks test whether the customer's message type matches the channel that reminders are set
    /// to use.
    /// </summary>
    async Task<string> IsValid()
    {
        StringBuilder result = new StringBuilder();

        if (ComboBoxStatus.SelectedItem == null)
        {
            result.AppendLine(AppResources.StatusRequired);
        }

        if (ComboBoxService.SelectedItem == null)
        {
            result.AppendLine(AppResources.ServiceRequired);
        }
        else
        {
            // A selection that is not a Service object is reported as not existing rather than as
            // missing.
            if (ComboBoxService.SelectedItem is not NorroLor.Service)
            {
                result.AppendLine(AppResources.ServiceNotExist);
            }
        }

        if (ComboBoxCustomer.SelectedItem == null)
        {
            result.AppendLine(AppResources.CustomerRequired);
        }
        else
        {
            if (ComboBoxCustomer.SelectedItem is not NorroLor.Customer)
            {
                result.AppendLine(AppResources.CustomerNotExist);
            }
        }

        if (ComboBoxStaff.SelectedItem == null)
        {
            result.AppendLine(AppResources.StaffRequired);
        }

        var status = ComboBoxStatus.SelectedItem as NorroLor.AppointmentStatus;

        // Status code 6 is the same code that shows the cancellation reason field and makes Save
        // send the cancellation notice.
        if (status != null && status.Code == 6 && ComboBoxCancellationReason.SelectedItem == null)
        {
            result.AppendLine(AppResources.CancellationReasonRequired);
        }


        var staff = ComboBoxStaff.SelectedItem as NorroLor.Staff;

        // Vacation and opening hours are checked only for a new appointment (empty Oid); edits
        // skip them.
        if (staff != null && (BindingContext as AppointmentDetailViewModel).Appointment?.Oid == Guid.Empty)
        {
            // Built at zero offset; only TimeOfDay is used below, and that is the picked clock
            // time whatever the offset.
            var start = new DateTimeOffset(DatePickerDate.Date.Value.Year, DatePickerDate.Date.Value.Month, DatePickerDate.Date.Value.Day, TimePickerStart.Time.Value.Hours,
                        TimePickerStart.Time.Value.Minutes, 0, TimeSpan.Zero);

            var end = SetEndTime();

            //staff vacation
            if (await AppointmentDetailViewModel.CheckInVacation(start, staff))
            {
                result.AppendLine(AppResources.StaffVacation);
            }
            else
            {

                // Working hours are compared only for staff with HasWorkingHour set, and only when
                // the start date is not a vacation date.
                if (staff.HasWorkingHour==true)
                {
                    var staffHours = await AppHelper.GetWorkingHours(staff.Oid);

                    if (staffHours != null && staffHours.Start != null && staffHours.End != null)
                    {
                        // Only clock times are compared: with hours 09:00–17:00, a 16:30 start
                        // with a one-hour duration ends at 17:30 and is out of hours.
                        if (start.TimeOfDay < staffHours.Start.Value.TimeOfDay || end.TimeOfDay > staffHours.End.Value.TimeOfDay)
                        {
                            result.AppendLine(AppResources.OutHourStaff);
                        }
                    }
                }
              


                // Location hours come from the first of the signed-in user's locations; with none,
                // null is passed on.
                var locationHours = AppHelper.GetLocationHours(AuthenticationService.AuthenticatedUser.Locations.FirstOrDefault()?.LocationNavigation);

                if (locationHours != null && locationHours.Start != null && locationHours.End != null)
                {
                    if (start.TimeOfDay < locationHours.Start.Value.TimeOfDay || end.TimeOfDay > locationHours.End.Value.TimeOfDay)
                    {
                        result.AppendLine(AppResources.OutHourLocation);
                    }
                }
            }
        }

        // The reminder checks run for new and existing appointments alike.
        var selectedReminder = ComboBoxReminder.SelectedItem as NorroLor.Interval;

        if (selectedReminder != null)
        {
            var customer = ComboBoxCustomer.SelectedItem as NorroLor.Customer;

            if (customer != null && JsonFileService.GetMessageTypeByOid(customer.MessageType)?.Code > 0 && selectedReminder.Code > 0)
            {
                var notificationSetting = await NotificationService.GetNotification(NotificationTypeEnum.Reminder);

                if (notificationSetting != null && customer != null)
                {
                    // If reminders go out by email, the customer's message type must allow email;
                    // the SMS test below works the same way, and both messages can appear
                    // together.
                    if (notificationSetting.MessageTypeNavigation?.IsEmail == true)
                    {
                        if (JsonFileService.GetMessageTypeByOid(customer?.MessageType).IsEmail != true)
                        {
                            result.AppendLine(AppResources.CustomerSendEmail);
                        }
                    }

                    if (notificationSetting.MessageTypeNavigation?.IsSms == true)
                    {
                        if (JsonFileService.GetMessageTypeByOid(customer?.MessageType).IsSms != true)
                        {
                            result.AppendLine(AppResources.CustomerSendSms);
                        }
                    }
                }
            }
        }

       


        // An empty result is what Save takes as valid.
        return result.ToString();
    }

    /// <summary>
    /// Fills the page from an existing appointment: date and time pickers, note, the lastDate and
    /// lastStatus snapshots, and the duration worked out from the stored start and end. It returns
    /// false after showing an error alert.
    /// </summary>
    async Task<bool> Update()
    {
        try
        {
            // The reminder cannot be changed on an existing appointment.
            InputLayoutReminder.IsEnabled = false;

            var viewModel = BindingContext as AppointmentDetailViewModel;

            // Times are shown in the device's local time, taken from the stored offset value.
            DatePickerDate.Date = new DateTime(viewModel.Appointment.Start.LocalDateTime.Year, viewModel.Appointment.Start.LocalDateTime.Month,
                                viewModel.Appointment.Start.LocalDateTime.Day, viewModel.Appointment.Start.LocalDateTime.Hour, viewModel.Appointment.Start.LocalDateTime.Minute,
                                viewModel.Appointment.Start.LocalDateTime.Second);

            TimePickerStart.Time = new DateTime(viewModel.Appointment.Start.LocalDateTime.Year, viewModel.Appointment.Start.LocalDateTime.Month,
                                viewModel.Appointment.Start.LocalDateTime.Day, viewModel.Appointment.Start.LocalDateTime.Hour, viewModel.Appointment.Start.LocalDateTime.Minute,
                                viewModel.Appointment.Start.LocalDateTime.Second).TimeOfDay;

            EntryNote.Text = viewModel.Appointment.Note;

            // Snapshot that Save compares against to detect a changed start.
            lastDate = new DateTime(viewModel.Appointment.Start.LocalDateTime.Year, viewModel.Appointment.Start.LocalDateTime.Month, viewModel.Appointment.Start.LocalDateTime.Day,
                            viewModel.Appointment.Start.LocalDateTime.Hour, viewModel.Appointment.Start.LocalDateTime.Minute, viewModel.Appointment.Start.LocalDateTime.Second);

            lastStatus = viewModel.Appointment.AppointmentStatus;

            // Both bounds are passed in local time, so the duration is the gap the user sees.
            GetEndTime(new DateTime(viewModel.Appointment.Start.LocalDateTime.Year, viewModel.Appointment.Start.LocalDateTime.Month, viewModel.Appointment.Start.LocalDateTime.Day,
                                viewModel.Appointment.Start.LocalDateTime.Hour, viewModel.Appointment.Start.LocalDateTime.Minute, viewModel.Appointment.Start.LocalDateTime.Second),
                new DateTime(viewModel.Appointment.End.LocalDateTime.Year, viewModel.Appointment.End.LocalDateTime.Month, viewModel.Appointment.End.LocalDateTime.Day,
                                viewModel.Appointment.End.LocalDateTime.Hour, viewModel.Appointment.End.LocalDateTime.Minute, viewModel.Appointment.End.LocalDateTime.Second),
                viewModel);

            return true;
        }
        catch(Exception ex)
        {
            // Errors are shown here and the method returns false; OnAppearing does not check the
            // result.
            BusyIndicator1.IsRunning = false;
            var checkError = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, checkError, AppResources.OK);
            return false;
        }
    }

    /// <summary>
    /// Turns the picked date, start time and duration into the end as a DateTimeOffset; GetEndTime
    /// maps a stored end back to a duration.
    /// </summary>
    DateTimeOffset SetEndTime()
    {
        var timeSpan = new TimeSpan(0, 15, 0);

        var selectedDuration = ComboBoxDuration.SelectedItem as NorroLor.Interval;

        if (selectedDuration != null)
        {
            switch (selectedDuration.Code)
            {
                case (int)IntervalEnum._15:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(0, 15, 0));
                    break;

                case (int)IntervalEnum._20:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(0, 20, 0));
                    break;

                case (int)IntervalEnum._30:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(0, 30, 0));
                    break;

                case (int)IntervalEnum._45:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(0, 45, 0));
                    break;

                case (int)IntervalEnum._1Hour:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(1, 0, 0));
                    break;

                case (int)IntervalEnum._1Hour15Minute:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(1, 15, 0));
                    break;

                case (int)IntervalEnum._1Hour30Minute:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(1, 30, 0));
                    break;

                case (int)IntervalEnum._1Hour45Minute:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(1, 45, 0));
                    break;

                case (int)IntervalEnum._2Hours:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(2, 0, 0));
                    break;

                case (int)IntervalEnum._2Hours30Minute:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(2, 30, 0));
                    break;

                case (int)IntervalEnum._3Hours:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(3, 0, 0));
                    break;

                case (int)IntervalEnum._4Hours:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(4, 0, 0));
                    break;

                case (int)IntervalEnum._6Hours:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(6, 0, 0));
                    break;

                case (int)IntervalEnum.AllDay:
                    // AllDay does not depend on the start: the end is always 23:59:59 on the
                    // picked date, and GetEndTime recognises it by that time.
                    timeSpan = new TimeSpan(23, 59, 59);
                    break;

                // Any code not listed above gives a 15-minute duration.
                default:
                    timeSpan = TimePickerStart.Time.Value.Add(new TimeSpan(0, 15, 0));
                    break;
            }
        }




        // The offset is taken for the end's own local date and time, so an end that falls after a
        // daylight-saving change gets the offset in force at that moment.
        return new DateTimeOffset(DatePickerDate.Date.Value.Year, DatePickerDate.Date.Value.Month, DatePickerDate.Date.Value.Day, timeSpan.Hours,
                                      timeSpan.Minutes, timeSpan.Seconds, TimeZoneInfo.Local.GetUtcOffset(DatePickerDate.Date.Value.Date + new TimeSpan(timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds)));
    }

    /// <summary>
    /// The reverse of SetEndTime: it maps the stored length in minutes back to a duration item, for
    /// example 75 minutes to _1Hour15Minute. An end at 23:59:59 is AllDay; any other length that
    /// is not listed falls back to 15 minutes.
    /// </summary>
    void GetEndTime(DateTime? start, DateTime? end, AppointmentDetailViewModel viewModel)
    {
        // Both values are local times from Update, so the difference is the visible length of the
        // appointment.
        var timeSpan = end.Value.Subtract(start.Value);

        // Convert.ToInt32 rounds to the nearest whole minute, so a gap of 74.6 minutes still
        // matches 75.
        double diff = Convert.ToInt32(timeSpan.TotalMinutes);

        IntervalEnum selectedInterval;

        if (diff == 15)
        {
            selectedInterval = IntervalEnum._15;
        }
        else if (diff == 20)
        {
            selectedInterval = IntervalEnum._20;
        }
        else if (diff == 30)
        {
            selectedInterval = IntervalEnum._30;
        }
        else if (diff == 45)
        {
            selectedInterval = IntervalEnum._45;
        }
        else if (diff == 60)
        {
            selectedInterval = IntervalEnum._1Hour;
        }
        else if (diff == 75)
        {
            selectedInterval = IntervalEnum._1Hour15Minute;
        }
        else if (diff == 90)
        {
            selectedInterval = IntervalEnum._1Hour30Minute;
        }
        else if (diff == 105)
        {
            selectedInterval = IntervalEnum._1Hour45Minute;
        }
        else if (diff == 120)
        {
            selectedInterval = IntervalEnum._2Hours;
        }
        else if (diff == 150)
        {
            selectedInterval = IntervalEnum._2Hours30Minute;
        }
        else if (diff == 180)
        {
            selectedInterval = IntervalEnum._3Hours;
        }
        else if (diff == 240)
        {
            selectedInterval = IntervalEnum._4Hours;
        }
        else if (diff == 360)
        {
            selectedInterval = IntervalEnum._6Hours;
        }
        else if (end.Value.TimeOfDay == new TimeSpan(23, 59, 59))
        {
            selectedInterval = IntervalEnum.AllDay;
        }
        else
        {
            selectedInterval = IntervalEnum._15;
        }

        // The combo box is set to the view model's duration item for the chosen code.
        ComboBoxDuration.SelectedItem = viewModel.GetDurationByCode(selectedInterval);
    }

    /// <summary>
    /// Shows the cancellation reason field only while a status with code 6 is selected, matching
    /// the rule in IsValid.
    /// </summary>
    private void ComboBoxStatus_SelectionChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
    {
        var status = ComboBoxStatus.SelectedItem as NorroLor.AppointmentStatus;

        if (status != null && status.Code == 6)
        {
            InputLayoutCancellationReason.IsVisible = true;
        }
        else
        {
            InputLayoutCancellationReason.IsVisible = false;
        }
    }

    private async void TapGestureRecognizerNewCustomer_Tapped(object sender, TappedEventArgs e)
    {
        try
        {
            // Clearing isLoaded makes OnAppearing run the full load again when the user returns,
            // so the customer list is fetched again.
            isLoaded = false;

            await Shell.Current.GoToAsync(nameof(CustomerNewPage));

        }
        catch
        {
            // A failed navigation only stops the busy indicator; no message is shown.
            BusyIndicator1.IsRunning = false;
        }
    }

    private async void ComboBoxCustomer_SelectionChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
    {
        // Ignored until loading has finished, and when the change adds no item.
        if(isLoaded && e.AddedItems != null && e.AddedItems.Any())
        {
            var customer = (NorroLor.Customer)e.AddedItems[0];

            if (customer != null)
            {
                // The previous pet is cleared first, because it belonged to the previous customer.
                ComboBoxPet.SelectedItem = null;
                
                var viewModel = BindingContext as AppointmentDetailViewModel;

                await viewModel.GetPets(customer.Oid);
            }
        }
    }

}
