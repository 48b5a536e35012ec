/*
 * Edits or deletes one customer note held by the CustomerNoteDetailViewModel set as
 * BindingContext. The toolbar Save and Delete handlers follow the same steps: check the busy flag,
 * check connectivity, call the view model, show an alert, then navigate back with Shell. IsBusy
 * blocks a second tap while an operation is running, and BusyIndicator1 shows progress during the
 * server call. Any exception resets both, is turned into message text by AppHelper.CheckError, and
 * is shown in an error alert.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using System;
using System.Text;
using NorroLor;
using ErcIT.Data.Enums;
using DorleVo.Data.Enums;

namespace Dorrimex.Maui.Views.Customer;

public partial class CustomerNoteDetailPage : ContentPage
{
    public CustomerNoteDetailPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Returns the validation messages, one per line, or an empty string when the note entry is
    /// valid. For example, an entry of "   " is whitespace, so NoteRequired is appended and Save
    /// shows that text instead of saving.
    /// </summary>
    public string IsValid()
    {
        StringBuilder stringBuilder = new StringBuilder();
        if (string.IsNullOrEmpty(EntryNote.Text) || string.IsNullOrWhiteSpace(EntryNote.Text))
        {
            stringBuilder.AppendLine(AppResources.NoteRequired);
        }
        return stringBuilder.ToString();
    }

    private async void ToolbarItemDelete_Clicked(object sender, EventArgs e)
    {
        try
        {
            // IsBusy is set before the first await, so a second tap that arrives while this
            // handler is suspended finds it true and does nothing.
            if (!IsBusy)
            {
                IsBusy = true;
                if (AppHelper.IsInternetAvalaible())
                {
                    CustomerNoteDetailViewModel customerNoteDetailViewModel = BindingContext as CustomerNoteDetailViewModel;
                    // A note whose Oid is Guid.Empty has never been saved, so there is nothing to
                    // delete. When that holds, or AuthenticationService.Delete returns false, the
                    // page goes straight back without asking.
                    if (customerNoteDetailViewModel.CustomerNote.Oid != Guid.Empty && AuthenticationService.Delete(EntityEnum.CustomerNote))
                    {
                        if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                        {
                            BusyIndicator1.IsRunning = true;
                            // The audit entry is written only after Delete completes. If Delete
                            // throws, the catch block shows the error and no audit is recorded.
                            await CustomerNoteDetailViewModel.Delete(customerNoteDetailViewModel.CustomerNote);
                            await AuthenticationService.Audit(AppResources.Note, 3, customerNoteDetailViewModel.CustomerNote.Oid, "");
                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
                            await Shell.Current.GoToAsync("..");
                        }
                        else
                        {
                            // Declining the confirmation leaves the user on the page and clears
                            // the flag, so the button works again.
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                        }
                    }
                    else
                    {
                        IsBusy = false;
                        BusyIndicator1.IsRunning = false;
                        await Shell.Current.GoToAsync("..");
                    }
                }
                else
                {
                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
            }
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }

    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;
                // Validation reads the EntryNote control directly, not the view model's note.
                string message = IsValid();
                if (string.IsNullOrEmpty(message))
                {
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;
                        CustomerNoteDetailViewModel customerNoteDetailViewModel = BindingContext as CustomerNoteDetailViewModel;
                        customerNoteDetailViewModel.CustomerNote.CompanyNavigation = null;
                        // A null Note is replaced with an empty string, so the note passed to New
                        // or Update never has a null Note.
                        if (string.IsNullOrEmpty(customerNoteDetailViewModel.CustomerNote.Note))
                        {
                            customerNoteDetailViewModel.CustomerNote.Note = string.Empty;
                        }
                        // Guid.Empty marks a note that has not been saved. It gets the default
                        // alert type, the owning customer's Oid, an active flag, the signed-in
                        // user's company and a fresh Guid before New. An existing note goes to
                        // Update with only the changes above.
                        if (customerNoteDetailViewModel.CustomerNote.Oid == Guid.Empty)
                        {
                            customerNoteDetailViewModel.CustomerNote.AlertType = JsonFileService.GetAlertType(AlertTypeEnum.Nincs).Oid;
                            customerNoteDetailViewModel.CustomerNote.Customer = customerNoteDetailViewModel.Customer.Oid;
                            customerNoteDetailViewModel.CustomerNote.IsActive = true;
                            customerNoteDetailViewModel.CustomerNote.Company = AuthenticationService.AuthenticatedUser.Company;
                            // The Oid is assigned before New is awaited. If New throws, the note
                            // already has a non-empty Oid, so the next Save takes the Update
                            // branch.
                            customerNoteDetailViewModel.CustomerNote.Oid = Guid.NewGuid();
                            await customerNoteDetailViewModel.New(customerNoteDetailViewModel.CustomerNote);
                        }
                        else
                        {
                            await CustomerNoteDetailViewModel.Update(customerNoteDetailViewModel.CustomerNote);
                        }
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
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
                // Reached after a validation failure, after the offline alert, and after a
                // successful save once GoToAsync returns.
                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            // Both the flag and the indicator are reset here so the page stays usable after a
            // failure at any step.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string error = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }
}
