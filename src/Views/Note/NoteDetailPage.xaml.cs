/*
 * Code-behind for the note detail page, which validates, saves and deletes the note held by its
 * NoteDetailViewModel binding context. Both toolbar handlers use the page's IsBusy flag as a
 * guard, so a tap while a save or delete is still running is ignored. Each handler checks
 * connectivity through AppHelper before any remote call and runs BusyIndicator1 while the work is
 * in progress. A successful save or delete ends by navigating back with "..". Any exception is
 * turned into a message by AppHelper.CheckError and shown in an alert.
 */
using System.Text;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.Note
{
    public partial class NoteDetailPage : ContentPage
    {
        public NoteDetailPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns an empty string when the input is valid, or one error line per failed rule;
        /// callers treat an empty result as valid. A null, empty or whitespace-only message adds
        /// the required-message line.
        /// </summary>
        public string IsValid()
        {
            StringBuilder stringBuilder = new StringBuilder();

            if (string.IsNullOrEmpty(EntryMessage.Text) ||
                string.IsNullOrWhiteSpace(EntryMessage.Text))
            {
                stringBuilder.AppendLine(AppResources.MessageRequired);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Deletes only a note that has an Oid, and only when AuthenticationService.Delete returns
        /// true for the note entity. The user must confirm first.
        /// </summary>
        private async void ToolbarItemDelete_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (!IsBusy)
                {
                    IsBusy = true;
                    if (AppHelper.IsInternetAvalaible())
                    {
                        var context = (BindingContext as NoteDetailViewModel);
                        // An empty Oid means the note was never saved, so there is nothing to
                        // delete and the else branch just leaves the page.
                        if (context.Note.Oid != Guid.Empty && AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.Note))
                        {
                            bool response = await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No);
                            if (response)
                            {
                                BusyIndicator1.IsRunning = true;
                                await NoteDetailViewModel.Delete(context.Note);
                                // Runs only after Delete completes, so a delete that throws leaves
                                // no audit entry.
                                await AuthenticationService.Audit(AppResources.Note, 3, context.Note.Oid, "");
                                BusyIndicator1.IsRunning = false;
                                await DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
                                await Shell.Current.GoToAsync("..");
                            }
                            else
                            {
                                // Declining the confirmation clears the busy state, so the user
                                // can tap delete again.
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
                string msg = await AppHelper.CheckError(ex);
                await DisplayAlert(AppResources.Error, msg, AppResources.OK);
            }
        }

        private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Dropping taps while IsBusy is set stops two saves of the same note from
                // overlapping.
                if (!IsBusy)
                {
                    IsBusy = true;
                    string valid = IsValid();
                    if (string.IsNullOrEmpty(valid))
                    {
                        if (AppHelper.IsInternetAvalaible())
                        {
                            BusyIndicator1.IsRunning = true;
                            var context = (BindingContext as NoteDetailViewModel);
                            // Clearing the navigation objects leaves the note carrying only its
                            // Company and Staff values when it is passed to New or Update.
                            context.Note.StaffNavigation = null;
                            context.Note.CompanyNavigation = null;
                            // The note's Message is forced to be non-null, because validation read
                            // the entry control rather than the note.
                            if (string.IsNullOrEmpty(context.Note.Message))
                            {
                                context.Note.Message = string.Empty;
                            }
                            // An empty Oid marks a new note. It gets its date, active flag,
                            // company and staff from the signed-in user. The Guid is set before
                            // New, so a later save of the same note takes the Update path.
                            if (context.Note.Oid == Guid.Empty)
                            {
                                context.Note.Date = DateTime.Now;
                                context.Note.IsActive = true;
                                context.Note.Company = AuthenticationService.AuthenticatedUser.Company;
                                context.Note.Staff = AuthenticationService.AuthenticatedUser.Oid;
                                context.Note.Oid = Guid.NewGuid();
                                await context.New(context.Note);
                            }
                            else
                            {
                                await NoteDetailViewModel.Update(context.Note);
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
                        await DisplayAlert(AppResources.AppName, valid, AppResources.OK);
                    }
                    // Reached on every path that does not throw, including a validation failure,
                    // so the page accepts taps again.
                    IsBusy = false;
                }
            }
            catch (Exception ex)
            {
                // Clears the busy state first, so the page stays usable after an error.
                IsBusy = false;
                BusyIndicator1.IsRunning = false;
                string msg = await AppHelper.CheckError(ex);
                await DisplayAlert(AppResources.Error, msg, AppResources.OK);
            }
        }
    }
}
