/*
 * Code-behind for a page that creates, edits or deletes one staff record held in a
 * StaffDetailViewModel set as the binding context. When the page first appears it loads the role
 * list and selects the current role. Save checks the form with IsValid, then either inserts a new
 * staff member with a generated password or updates the existing one. Delete removes an existing
 * record after a permission check and a confirmation. Each path needs an internet connection and
 * is guarded by the page's IsBusy flag so repeated taps do nothing while work is pending.
 */
using System.Text;
using NorroLor;
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.Staff
{
    public partial class StaffDetailPage : ContentPage
    {
        /// <summary>
        /// OnAppearing runs each time the page is shown; together with isLoading, this flag keeps
        /// the role setup to one successful run per page instance.
        /// </summary>
        private bool isLoaded;
        private bool isLoading;

        public StaffDetailPage()
        {
            InitializeComponent();
        }
        protected async override void OnAppearing()
        {
            try
            {
                // Both flags are checked, so an appearance during a pending load, or after a
                // finished one, does nothing.
                if (!isLoading && !isLoaded)
                {
                    isLoading = true;

                    base.OnAppearing();

                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;

                        StaffDetailViewModel viewmodel = this.BindingContext as StaffDetailViewModel;

                        // A non-empty Oid marks an existing record, and its email field is locked;
                        // a new record (Guid.Empty) keeps the field editable.
                        if (viewmodel.Staff?.Oid != Guid.Empty)
                            InputLayoutEmail.IsEnabled = false;

                        // The roles are awaited first, so the combo box has its items before
                        // GetRole's result is assigned as the selection.
                        await viewmodel.GetRoles();

                        this.ComboBoxRole.SelectedItem = viewmodel.GetRole();

                        BusyIndicator1.IsRunning = false;
                    }
                    else
                    {
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }

                    isLoading = false;
                    // The page is marked loaded even when the no-internet alert was shown, so that
                    // alert is not repeated on later appearances.
                    isLoaded = true;
                }
                
            }
            catch
            {
                // Clearing both flags after a failure lets the next appearance try the setup
                // again.
                isLoaded = false;
                isLoading = false;
            }
        }
        /// <summary>
        /// Returns an empty string when the form is valid; otherwise there is one line per failed
        /// rule, ready to show in an alert.
        /// </summary>
        public string IsValid()
        {
            StringBuilder errors = new StringBuilder();

            // A null, empty or whitespace-only name fails.
            if (string.IsNullOrEmpty(this.EntryName.Text) ||
                    string.IsNullOrWhiteSpace(this.EntryName.Text))
            {
                errors.AppendLine(AppResources.NameRequired);
            }

            if (string.IsNullOrEmpty(this.EntryEmail.Text) ||
                    string.IsNullOrWhiteSpace(this.EntryEmail.Text))
            {
                errors.AppendLine(AppResources.EmailRequired);
            }
            else if (!AppHelper.IsValidEmail(this.EntryEmail.Text))
            {
                errors.AppendLine(AppResources.EmailNotValid);
            }

            if (this.ComboBoxRole.SelectedItem == null)
                errors.AppendLine(AppResources.RoleRequired);

            return errors.ToString();
        }

        private async void ToolbarItemSave_Clicked(object? sender, EventArgs e)
        {
            try
            {
                // Each path below clears IsBusy before it leaves, including the catch block, so
                // the next tap is accepted.
                if (!this.IsBusy)
                {
                    this.IsBusy = true;
                    var errors = this.IsValid();

                    if (string.IsNullOrEmpty(errors))
                    {
                        if (AppHelper.IsInternetAvalaible())
                        {
                            BusyIndicator1.IsRunning = true;

                            StaffDetailViewModel viewmodel = this.BindingContext as StaffDetailViewModel;

                            var email = await StaffDetailViewModel.CheckEmailInUse(this.EntryEmail.Text);

                            // An address already in use blocks only new records; when an existing
                            // record is edited, it is saved even if the check returns true.
                            if (email == true && viewmodel.Staff.Oid == Guid.Empty)
                            {
                                BusyIndicator1.IsRunning = false;
                                await DisplayAlert(AppResources.AppName, AppResources.ExistEmail, AppResources.OK);
                                this.IsBusy = false;
                                return;
                            }

                            // The related objects are cleared, so the record keeps only its key
                            // fields, such as Role, which is set from the combo box below.
                            viewmodel.Staff.CityNavigation = null;
                            viewmodel.Staff.CompanyNavigation = null;
                            viewmodel.Staff.BloodTypeNavigation = null;
                            viewmodel.Staff.CommissionGroupNavigation = null;
                            viewmodel.Staff.GenderNavigation = null;
                            viewmodel.Staff.LocationNavigation = null;
                            viewmodel.Staff.RoleNavigation = null;
                            viewmodel.Staff.StaffGroupNavigation = null;
                            viewmodel.Staff.Birthday = this.DatePickerBirthday.Date;

                            NorroLor.Role role = this.ComboBoxRole.SelectedItem as NorroLor.Role;

                            // A role must be selected to pass IsValid, so this branch normally
                            // runs; the null check covers an item that is not a Role.
                            if (role != null)
                            {
                                viewmodel.Staff.Role = role.Oid;
                            }

                            // The text fields are normalized so that missing values are saved as
                            // empty strings; for example, a null Phone becomes "".
                            if(string.IsNullOrEmpty(viewmodel.Staff.Name))
                            {
                                viewmodel.Staff.Name = string.Empty;
                            }
                            if (string.IsNullOrEmpty(viewmodel.Staff.Id))
                            {
                                viewmodel.Staff.Id = string.Empty;
                            }
                            if (string.IsNullOrEmpty(viewmodel.Staff.Email))
                            {
                                viewmodel.Staff.Email = string.Empty;
                            }
                            if (string.IsNullOrEmpty(viewmodel.Staff.Mobile))
                            {
                                viewmodel.Staff.Mobile = string.Empty;
                            }
                            if (string.IsNullOrEmpty(viewmodel.Staff.Phone))
                            {
                                viewmodel.Staff.Phone = string.Empty;
                            }
                            if (string.IsNullOrEmpty(viewmodel.Staff.Address))
                            {
                                viewmodel.Staff.Address = string.Empty;
                            }
                            if (string.IsNullOrEmpty(viewmodel.Staff.Address2))
                            {
                                viewmodel.Staff.Address2 = string.Empty;
                            }
                            if (string.IsNullOrEmpty(viewmodel.Staff.ZipCode))
                            {
                                viewmodel.Staff.ZipCode = string.Empty;
                            }

                            // An empty Oid means the record is new and takes the insert path; any
                            // other value is updated in place.
                            if (viewmodel.Staff.Oid == Guid.Empty)
                            {
                                // The plain password is kept in a local variable to pass to New,
                                // while only its salted hash is stored on the record.
                                var password = UserHelper.GeneratePassword();

                                viewmodel.Staff.AllSchedules = true;
                                viewmodel.Staff.AvailableOnline = true;
                                viewmodel.Staff.HasService = false;
                                viewmodel.Staff.HasWorkingHour = false;
                                viewmodel.Staff.HasVacation = false;
                                viewmodel.Staff.IsActive = true;
                                viewmodel.Staff.Password = UserHelper.GenerateHash(password, "<PASSWORD_SALT>");
                                // A new staff member inherits the company and location of the
                                // signed-in user.
                                viewmodel.Staff.Company = AuthenticationService.AuthenticatedUser.Company;
                                viewmodel.Staff.Location = AuthenticationService.AuthenticatedUser.Location;
                                // The Oid is assigned before New is called, so the location link
                                // inserted next uses the same id as the stored record.
                                viewmodel.Staff.Oid = Guid.NewGuid();

                                // The location link is inserted only when New reports success.
                                if(await viewmodel.New(viewmodel.Staff, password))
                                {
                                    await StaffDetailViewModel.InsertNewStaffLocation(viewmodel.Staff.Oid);
                                }
                            }
                            else
                            {
                                await StaffDetailViewModel.Update(viewmodel.Staff);
                            }

                            // The in-memory staff list is cleared so that the next read loads it
                            // again and includes this change.
                            InMemoryDataService.Staffs = null;
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
                            // After saving, the page pops back to the previous page in the Shell
                            // stack.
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
                        // The validation messages collected by IsValid are shown together in one
                        // alert.
                        await DisplayAlert(AppResources.AppName, errors, AppResources.OK);
                    }
                    this.IsBusy = false;
                }
            }
            catch (Exception ex)
            {
                this.IsBusy = false;
                BusyIndicator1.IsRunning = false;
                // CheckError turns the exception into the message shown to the user.
                string result = await AppHelper.CheckError(ex);
                await DisplayAlert(AppResources.Error, result, AppResources.OK);
            }
        }

        private async void ToolbarItemDelete_Clicked(object? sender, EventArgs e)
        {
            try
            {
                if (!this.IsBusy)
                {
					this.IsBusy = true;

					if (AppHelper.IsInternetAvalaible())
                    {

                        StaffDetailViewModel viewmodel = this.BindingContext as StaffDetailViewModel;

                        // A record that was never saved has nothing to delete, so the page just
                        // navigates back.
                        if(viewmodel.Staff.Oid != Guid.Empty)
                        {
							// The user must have delete permission for staff entities; without it
							// the page navigates back with no message.
							if (AuthenticationService.Delete(EntityEnum.Staff))
							{
								// Deletion is allowed only while more than one staff member
								// exists, so the last remaining one cannot be removed.
								if (await StaffDetailViewModel.GetTotalOfStaff() > 1)
								{

									bool result = await DisplayAlert(AppResources.AppName, AppResources.DeleteText,
															AppResources.Yes, AppResources.No);
									// If the user declines, the busy state is cleared and the page
									// stays open.
									if (result)
									{
										BusyIndicator1.IsRunning = true;
										await StaffDetailViewModel.Delete(viewmodel.Staff);
										// An audit entry for the deleted staff Oid is written
										// after the delete completes.
										await AuthenticationService.Audit(AppResources.Staff, 3, viewmodel.Staff.Oid, "");
										BusyIndicator1.IsRunning = false;
										await DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
										await Shell.Current.GoToAsync("..");
									}
									else
									{
										this.IsBusy = false;
										BusyIndicator1.IsRunning = false;
									}
								}
								else
								{
									this.IsBusy = false;
									BusyIndicator1.IsRunning = false;
									await DisplayAlert(AppResources.AppName, AppResources.RemoveAll, AppResources.OK);
								}
							}
							else
							{
								this.IsBusy = false;
								BusyIndicator1.IsRunning = false;
								await Shell.Current.GoToAsync("..");
							}
						}
						else
                        {
							this.IsBusy = false;
							BusyIndicator1.IsRunning = false;
                            await Shell.Current.GoToAsync("..");
						}
					}
                    else
                    {
						this.IsBusy = false;
						BusyIndicator1.IsRunning = false;
						await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }


                    
                }
            }
            catch (Exception ex)
            {
                this.IsBusy = false;
                BusyIndicator1.IsRunning = false;
                string result = await AppHelper.CheckError(ex);
                await DisplayAlert(AppResources.Error, result, AppResources.OK);
            }
        }
    }
}
