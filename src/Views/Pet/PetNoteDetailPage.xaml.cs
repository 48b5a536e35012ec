/*
 * Code-behind for a page that edits one pet note bound through a PetNoteDetailViewModel, with
 * toolbar handlers to save or delete it. Both handlers use the page's IsBusy flag so a repeated
 * tap is ignored while one runs. Each handler checks for an internet connection first, shows
 * BusyIndicator1 around the view model's static persistence call, and returns to the previous page
 * with Shell "..". Save runs IsValid first and either creates the note, giving it a fresh Oid, or
 * updates it. Delete asks for confirmation.
 */
using Dorrimex.Maui.Resources.Strings;
using CommunityToolkit.Maui.Views;
using NorroLor;
using DorleVo.Data.Enums;
using Newtonsoft.Json;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.ViewModels;
using System.Text;

namespace Dorrimex.Maui.Views.Pet;

public partial class PetNoteDetailPage : ContentPage
{
    public PetNoteDetailPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Collects one line per failed rule and returns the joined text, or an empty string when all
    /// pass, so callers test the result with string.IsNullOrEmpty. For example, a note of three
    /// spaces fails IsNullOrWhiteSpace and yields the NoteRequired line.
    /// </summary>
    public string? IsValid()
    {
        StringBuilder error = new StringBuilder();

        if (string.IsNullOrEmpty(EntryNote.Text) || string.IsNullOrWhiteSpace(EntryNote.Text))
        {
            error.AppendLine(AppResources.NoteRequired);
        }

        return error.ToString();
    }

    private async void ToolbarItemDelete_Clicked(object sender, EventArgs e)
    {
        try
        {
            // A second tap while a delete is in progress falls through and does nothing.
            if (!IsBusy)
            {
                IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    PetNoteDetailViewModel viewModel = BindingContext as PetNoteDetailViewModel;

                    // Only a note that already has an Oid is deleted, and only when
                    // AuthenticationService.Delete returns true for EntityEnum.PetNote; otherwise
                    // the page just navigates back.
                    if (viewModel.PetNote.Oid != Guid.Empty && AuthenticationService.Delete(EntityEnum.PetNote) == true)
                    {
                        bool answer = await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No);
                        if (answer == true)
                        {
                            BusyIndicator1.IsRunning = true;
                            await PetNoteDetailViewModel.Delete(viewModel.PetNote);
                            // Records an audit entry for the deleted Oid after the delete call
                            // completes.
                            await AuthenticationService.Audit(AppResources.Note, 3, viewModel.PetNote.Oid, "");
                            BusyIndicator1.IsRunning = false;

                            await DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
                            await Shell.Current.GoToAsync("..");
                        }
                        else
                        {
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
            // Resetting IsBusy here lets the user tap again after an error, since the flag would
            // otherwise stay set.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;

            string Message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, Message, AppResources.OK);
        }
    }

    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                string? error = IsValid();

                // A non-empty message means validation failed and is shown as the alert text.
                if (string.IsNullOrEmpty(error))
                {
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;


                        PetNoteDetailViewModel viewmodel = BindingContext as PetNoteDetailViewModel;
                        // The navigation object is cleared on both the create and update paths
                        // before the note is sent.
                        viewmodel.PetNote.CompanyNavigation = null;

                        // A null Note is turned into an empty string before saving.
                        if (string.IsNullOrEmpty(viewmodel.PetNote.Note))
                        {
                            viewmodel.PetNote.Note = string.Empty;
                        }

                        // An empty Oid marks a note that has not been saved yet. It gets alert
                        // type 0, the current pet, the active flag, the signed-in user's company
                        // and a new Guid before New is called.
                        if (viewmodel.PetNote.Oid == Guid.Empty)
                        {
                            viewmodel.PetNote.AlertType = JsonFileService.GetAlertType(0).Oid;
                            viewmodel.PetNote.Pet = viewmodel.Pet.Oid;


                            viewmodel.PetNote.IsActive = true;
                            viewmodel.PetNote.Company = AuthenticationService.AuthenticatedUser.Company;
                            viewmodel.PetNote.Oid = Guid.NewGuid();
                            await PetNoteDetailViewModel.New(viewmodel.PetNote);
                        }
                        else
                        {
                            await PetNoteDetailViewModel.Update(viewmodel.PetNote);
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
                    await DisplayAlert(AppResources.AppName, error, AppResources.OK);
                }

                // Reached after success, a missing connection, or a validation failure, so the
                // page accepts another save.
                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;

            string Message = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, Message, AppResources.OK);
        }
    }
}
