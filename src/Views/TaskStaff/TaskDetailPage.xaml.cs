using NorroLor;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using System.Threading.Tasks;

namespace Dorrimex.Maui.Views.TaskStaff;
public partial class TaskDetailPage : ContentPage
{
    // Guard to ensure the load runs only once.
    private bool isLoaded = false;

    // Guard to prevent concurrent/overlapping async loads.
    private bool isLoading = false;

    /// <summary>
    /// Initializes <see cref="TaskDetailPage"/> and wires up UI components.
    /// </summary>
    public TaskDetailPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Loads task metadata (statuses, priorities, staff) when the page appears.
    /// Runs only once; prevents re-entry during loading.
    /// </summary>
    protected override async void OnAppearing()
    {
        try
        {
            // Perform the full load only once.
            if (!this.isLoading && !this.isLoaded)
            {
                this.isLoading = true;
                // The base call is inside the guard, so it runs only on the first, guarded
                // appearance.
                base.OnAppearing();

                // Check connectivity before fetching remote lookups.
                if (AppHelper.IsInternetAvalaible())
                {
                    // Show loading indicator while fetching lookups.
                    this.BusyIndicator1.IsRunning = true;

                    // The view model comes from the BindingContext declared in the XAML.
                    TaskDetailViewModel viewModel = this.BindingContext as TaskDetailViewModel;

                    // Load available task statuses.
                    viewModel.GetTaskStatus();

                    // Load priorities.
                    viewModel.GetPriorities();

                    // Wait until staff list is loaded.
                    await viewModel.GetStaffs();

                    // Select staffs of the task.
                    this.ComboBoxStaff.SelectedItem = viewModel.GetStaff();

                    this.ComboBoxPriority.SelectedItem = viewModel.GetPriority();

                    // Determine the task status and set UI state accordingly.
                    NorroLor.TaskStatus taskStatus = viewModel.GetTaskStatu();
                    this.ComboBoxStatus.SelectedItem = taskStatus;

                    // Set date picker values if task has start and deadline dates.
                    if (viewModel.Task.Start.HasValue)
                    {
                        // The stored DateTimeOffset is shown in the device's local time, because
                        // the picker holds a plain DateTime.
                        this.DatePickerStart.Date = viewModel.Task.Start.Value.LocalDateTime;
                    }

                    if (viewModel.Task.Deadline.HasValue)
                    {
                        this.DatePickerDeadline.Date = viewModel.Task.Deadline.Value.LocalDateTime;
                    }

                    // If task status does not allow modification, disable inputs.
                    if (taskStatus?.Code == 1 || taskStatus?.Code == 2)
                    {
                        this.InputLayoutStatus.IsEnabled = false;
                        this.InputLayoutDescription.IsEnabled = false;
                        this.InputLayoutStaff.IsEnabled = false;
                        this.InputLayoutDescription.IsEnabled = false;
                        this.InputLayoutPriority.IsEnabled = false;
                        this.InputLayoutStart.IsEnabled = false;
                        this.InputLayoutDeadline.IsEnabled = false;
                        this.InputLayoutNote.IsEnabled = false;
                    }

                    // Hide loading indicator once all remote data are loaded.
                    this.BusyIndicator1.IsRunning = false;
                }
                else
                {
                    // Hide loading indicator and show the no internet message.
                    this.BusyIndicator1.IsRunning = false;
                    await this.DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }

                // The offline path also marks the page as loaded. Appearing again later does not
                // retry the lookups.
                this.isLoading = false;
                this.isLoaded = true;
            }
        }
        catch (Exception ex)
        {
            // Clearing both flags after a failure lets the next appearance run the whole load
            // again.
            this.isLoaded = false;
            this.isLoading = false;
            this.BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
        }
    }

    /// <summary>
    /// Validates required fields and the date range before saving.
    /// </summary>
    /// <returns>An empty string when valid; otherwise one or more validation messages.</returns>
    public string IsValid()
    {
        // An empty result means valid. The save handler tests it with string.IsNullOrEmpty.
        string message = "";
        System.Text.StringBuilder builder = new System.Text.StringBuilder();

        // Validate status.
        if (this.ComboBoxStatus.SelectedItem == null)
        {
            // Each message goes on its own line, so several failures appear together in one alert.
            builder.AppendLine(AppResources.StatusRequired);
        }

        // Validate staff.
        if (this.ComboBoxStaff.SelectedItem == null)
        {
            builder.AppendLine(AppResources.StaffRequired);
        }

        // Validate priority.
        if (this.ComboBoxPriority.SelectedItem == null)
        {
            builder.AppendLine(AppResources.PriorityRequired);
        }

        // Ensure the end date is not before the start date.
        if (this.DatePickerDeadline.Date < this.DatePickerStart.Date)
        {
            builder.AppendLine(AppResources.StartEndPeriod);
        }

        message = builder.ToString();
        return message;
    }

    /// <summary>
    /// Validates form fields, saves the task (create or update), and navigates back.
    /// </summary>
    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            // IsBusy blocks a second save while one is running, for example from a double tap. The
            // catch block clears it as well, so an error does not lock the button.
            if (!this.IsBusy)
            {
                this.IsBusy = true;

                // Validate form before attempting to save.
                string isValid = this.IsValid();

                // When validation fails, nothing in the task is changed and the messages are shown
                // instead.
                if (string.IsNullOrEmpty(isValid))
                {
                    // Check network connectivity before saving to server.
                    if (AppHelper.IsInternetAvalaible())
                    {
                        this.BusyIndicator1.IsRunning = true;

                        TaskDetailViewModel viewModel = this.BindingContext as TaskDetailViewModel;

                        // Clear navigation properties to avoid circular
                        // reference issues when serializing to API.
                        viewModel.Task.CompanyNavigation = null;
                        viewModel.Task.PriorityNavigation = null;
                        viewModel.Task.StaffNavigation = null;
                        viewModel.Task.TaskStatusNavigation = null;

                        // Ensure description and note have default empty strings.
                        if (string.IsNullOrEmpty(viewModel.Task.Description))
                        {
                            viewModel.Task.Description = string.Empty;
                        }

                        if (string.IsNullOrEmpty(viewModel.Task.Note))
                        {
                            viewModel.Task.Note = string.Empty;
                        }

                        // Set selected task status.
                        NorroLor.TaskStatus taskStatus = this.ComboBoxStatus.SelectedItem as NorroLor.TaskStatus;

                        if (taskStatus != null)
                        {
                            viewModel.Task.TaskStatus = taskStatus.Oid;
                        }

                        // Set selected staff.
                        NorroLor.Staff staff = this.ComboBoxStaff.SelectedItem as NorroLor.Staff;

                        if (staff != null)
                        {
                            viewModel.Task.Staff = staff.Oid;
                        }

                        // Set selected priority.
                        Priority priority = this.ComboBoxPriority.SelectedItem as Priority;

                        if (priority != null)
                        {
                            viewModel.Task.Priority = priority.Oid;
                        }

                        // Take the dates from the date pickers.
                        viewModel.Task.Start = this.DatePickerStart.Date;
                        viewModel.Task.Deadline = this.DatePickerDeadline.Date;

                        // Special case: if start and deadline are the same, add
                        // one minute to the deadline to avoid zero-length tasks.
                        if (viewModel.Task.Start == viewModel.Task.Deadline)
                        {
                            viewModel.Task.Deadline = viewModel.Task.Deadline.Value.AddMinutes(1);
                        }

                        // If the task is new, populate creator and company info
                        // and create a new record.
                        if (viewModel.Task.Oid == Guid.Empty)
                        {
                            viewModel.Task.StaffCreate = AuthenticationService.AuthenticatedUser.Oid;
                            // The creation time is the device's local time.
                            viewModel.Task.Date = DateTime.Now;
                            viewModel.Task.Company = AuthenticationService.AuthenticatedUser.Company;
                            viewModel.Task.Oid = Guid.NewGuid();

                            await viewModel.New(viewModel.Task);
                        }
                        else
                        {
                            // Otherwise update the existing task.
                            await TaskDetailViewModel.Update(viewModel.Task);
                        }

                        this.BusyIndicator1.IsRunning = false;

                        // Notify user of success and navigate back to the list.
                        await this.DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
                        // The page goes back only after the user closes the success alert.
                        await Shell.Current.GoToAsync("..");
                    }
                    else
                    {
                        this.BusyIndicator1.IsRunning = false;

                        // Show no internet message when saving without connectivity.
                        await this.DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }
                }
                else
                {
                    // Show validation errors to the user.
                    this.BusyIndicator1.IsRunning = false;
                    await this.DisplayAlert(AppResources.AppName, isValid, AppResources.OK);
                }

                // This line runs only when nothing threw. On an exception, the catch block resets
                // the busy state instead.
                this.IsBusy = false;
            }
        }
        catch (Exception exception)
        {
            this.IsBusy = false;
            this.BusyIndicator1.IsRunning = false;

            // Check connection to server and return error message if the error is a server error.
            string message = await AppHelper.CheckError(exception);

            await this.DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }
}
