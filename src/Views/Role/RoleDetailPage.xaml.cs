/*
 * Loads a role's permissions once when the page first appears. It validates and saves the role: a
 * role with an empty Oid is created with a new Guid and the signed-in user's company, and any
 * other role is updated. Its permissions are saved after it. Deleting asks the user to confirm,
 * once a permission check lets it go ahead. The page and view model share state through the
 * BindingContext, cast to RoleDetailViewModel, whose Role the handlers change before sending. Save
 * and delete use the page's IsBusy flag to ignore repeated taps, check internet access before
 * remote calls, and turn exceptions into a message through AppHelper.CheckError.
 */
using Dorrimex.Maui.Resources.Strings;
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.ViewModels;
using System.Text;
using System.Xml.XPath;

namespace Dorrimex.Maui.Views.Role;

public partial class RoleDetailPage : ContentPage
{
    /// <summary>
    /// Together these two flags make OnAppearing fetch permissions at most once per page instance
    /// after a success; the catch block clears both so a failed load is tried again the next time
    /// the page appears.
    /// </summary>
    private bool isLoaded = false;
    private bool isLoading = false;
    public RoleDetailPage()
    {
        InitializeComponent();
    }

    protected override async void OnAppearing()
    {
        try
        {
            // While a load is running, or once one has finished, the whole body is skipped,
            // including base.OnAppearing.
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                base.OnAppearing();

                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;

                    // The spinner stays on until the view model's permission load has completed.
                    await (this.BindingContext as RoleDetailViewModel).LoadPermissions();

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
            isLoaded = false;
            isLoading = false;
            BusyIndicator1.IsRunning = false;
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    /// <summary>
    /// Returns an empty string when the form is valid and otherwise one line per failed rule; the
    /// save handler shows any non-empty result instead of saving.
    /// </summary>
    public string IsValid()
    {
        StringBuilder message = new StringBuilder();

        // A whitespace-only name such as "   " counts as missing, so it adds NameRequired.
        if (string.IsNullOrEmpty(this.EntryName.Text) || string.IsNullOrWhiteSpace(this.EntryName.Text))
            message.AppendLine(AppResources.NameRequired);

        return message.ToString();
    }

    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Taps that arrive while a save or delete is still running are ignored.
            if (!this.IsBusy)
            {
                this.IsBusy = true;
                string message = this.IsValid();

                if (string.IsNullOrEmpty(message))
                {
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;
                        var viewModel = this.BindingContext as RoleDetailViewModel;

                        // The role is sent without its CompanyNavigation object; new roles get
                        // their company through Company below.
                        viewModel.Role.CompanyNavigation = null;

                        // An empty Oid marks a role not yet stored. It is activated, tied to the
                        // authenticated user's company and given a new Guid before New runs, so it
                        // already has an Oid when UpdatePermissions runs.
                        if (viewModel.Role.Oid == Guid.Empty)
                        {
                            viewModel.Role.IsActive = true;
                            viewModel.Role.Company = AuthenticationService.AuthenticatedUser.Company;
                            viewModel.Role.Oid = Guid.NewGuid();
                            await viewModel.New(viewModel.Role);
                        }
                        else
                        {
                            await RoleDetailViewModel.Update(viewModel.Role);
                        }

                        // In both branches, permissions are saved only after the role itself.
                        await viewModel.UpdatePermissions();

                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
                        // ".." pops back to the page that opened this one.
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
                    await DisplayAlert(AppResources.AppName, message, AppResources.OK);
                }

                // Reached after a validation or connection failure as well as after success, so
                // the next tap is handled.
                this.IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            this.IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    private async void ToolbarItemDelete_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!this.IsBusy)
            {
                this.IsBusy = true;
                if (AppHelper.IsInternetAvalaible())
                {
                    var viewModel = this.BindingContext as RoleDetailViewModel;
                    // A role whose Oid is empty was never stored, so there is nothing to delete
                    // and the page simply closes.
                    if (viewModel.Role.Oid != Guid.Empty)
                    {
                        // When AuthenticationService.Delete returns false for the Role entity, the
                        // page closes without asking for confirmation.
                        if (AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.Role))
                        {
                            if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                            {
                                BusyIndicator1.IsRunning = true;
                                await RoleDetailViewModel.Delete(viewModel.Role);
                                // The audit entry records the deleted role's Oid and is written
                                // only after the delete call has completed.
                                await AuthenticationService.Audit(AppResources.Role, 3, viewModel.Role.Oid, "");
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
            string message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, message, AppResources.OK);
        }
    }

    private void CollectionViewPermission_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            if (!this.IsBusy)
            {
                this.IsBusy = true;
                // Clearing SelectedItem below raises this event again with an empty selection,
                // which ends here.
                if (!e.CurrentSelection.Any())
                {
                    this.IsBusy = false;
                    return;
                }

                var selectedPermission = e.CurrentSelection[0] as Permission;
                selectedPermission.View = selectedPermission.View;
                // Copies the View flag into Create, Delete, Export and Update, so all five flags
                // of the tapped permission match.
                selectedPermission.Create = selectedPermission.View;
                selectedPermission.Delete = selectedPermission.View;
                selectedPermission.Export = selectedPermission.View;
                selectedPermission.Update = selectedPermission.View;

                this.IsBusy = false;

                // Clearing the selection lets the same row be tapped again; IsBusy is already
                // false, so the resulting event takes the empty-selection path.
                CollectionViewPermission.SelectedItem = null;
            }
        }
        catch (Exception ex)
        {
            // Exceptions here only reset IsBusy; nothing is shown to the user.
            this.IsBusy = false;
        }
    }
}
