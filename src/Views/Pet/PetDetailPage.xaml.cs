/*
 * Code-behind for the pet detail page. It checks the form, writes the control values back into the
 * view model's Pet and saves it as a new or existing record. It also deletes the pet, and it
 * opens, adds and deletes the pet's notes through PetNoteDetailPage. Every async handler first
 * checks for an internet connection and a permission from AuthenticationService. The page's IsBusy
 * flag stops a second tap from starting overlapping work, and BusyIndicator1 shows progress while
 * a server call runs. Failures go through AppHelper.CheckError and are shown in an alert.
 */
using CommunityToolkit.Maui.ApplicationModel;
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.Maui.Inputs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Dorrimex.Maui.Views.Pet;

public partial class PetDetailPage : ContentPage
{
    bool isLoaded = false;
    bool isLoading = false;

    /// <summary>
    /// Registers the note route when the page is built, so the later
    /// GoToAsync(nameof(PetNoteDetailPage)) calls can resolve it by name.
    /// </summary>
    public PetDetailPage()
	{
		InitializeComponent();
        RegisterRoutes();
    }

    private void RegisterRoutes()
    {
        Routing.RegisterRoute(nameof(PetNoteDetailPage), typeof(PetNoteDetailPage));
    }

    /// <summary>
    /// Collects one line of text per failed rule and returns an empty string when the form is
    /// valid. For example, a blank name with no customer chosen returns two lines.
    /// ToolbarItemSave_Clicked treats any non-empty result as the message to show.
    /// </summary>
    public string IsValid()
    {
        StringBuilder err = new StringBuilder();

        // Whitespace-only names such as "   " fail as well as null or empty ones.
        if (string.IsNullOrEmpty(EntryName.Text) || string.IsNullOrWhiteSpace(EntryName.Text))
        {
            err.AppendLine(AppResources.NameRequired);
        }

        if (ComboBoxCustomer.SelectedItem == null)
        {
            err.AppendLine(AppResources.CustomerRequired);
        }

        // Breed and colour are free text of at most 100 characters, and a 101-character breed adds
        // the Breed line.
        if (AutoCompleteBreed.Text.Length > 100)
        {
            err.AppendLine(string.Format("{0} - {1}", AppResources.Breed, AppResources.Less100));
        }

        if (AutoCompleteColor.Text.Length > 100)
        {
            err.AppendLine(string.Format("{0} - {1}", AppResources.Color, AppResources.Less100));
        }

        return err.ToString();
    }

    /// <summary>
    /// Opens PetNoteDetailPage to create a note. This handler does not check or set IsBusy; it only
    /// clears it when it stops early.
    /// </summary>
    private async void ImageButtonNewNote_Clicked(object sender, EventArgs e)
    {
        try
        {
            bool webAvailable = AppHelper.IsInternetAvalaible();

            if (webAvailable)
            {
                var viewmodel = BindingContext as PetDetailViewModel;

                // A pet gets its Oid only on its first save, so an unsaved pet (empty Oid) falls
                // to the not-authorized alert, as does a user without Create permission on pets.
                if (viewmodel?.Pet?.Oid != Guid.Empty && AuthenticationService.Create(DorleVo.Data.Enums.EntityEnum.Pet))
                {
                    isLoaded = false;

                    // A null PetNote tells the note page to create a note for this Pet rather than
                    // edit one.
                    Dictionary<string, object> navigationParameter = new()
                    {
                        { "Pet", viewmodel.Pet },
                        { "PetNote", null }
                    };

                    await Shell.Current.GoToAsync(nameof(PetNoteDetailPage), navigationParameter);
                }
                else
                {
                    IsBusy = false;
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.CreateNotAuthorized, AppResources.OK);
                }
            }
            else
            {
                IsBusy = false;
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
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

    /// <summary>
    /// Deletes the current pet after a yes/no confirmation, writes an audit entry and goes back one
    /// page.
    /// </summary>
    private async void ToolbarItemDelete_Clicked(object sender, EventArgs e)
    {
        try
        {
            // IsBusy stays true from here until a branch clears it. On success it stays true,
            // because the page is left.
            if (!IsBusy)
            {
                IsBusy = true;

                bool webAvailable = AppHelper.IsInternetAvalaible();

                if (webAvailable)
                {
                    PetDetailViewModel viewModel = BindingContext as PetDetailViewModel;

                    // An unsaved pet has nothing to delete, so the page just goes back.
                    if (viewModel.Pet.Oid != Guid.Empty)
                    {
                        if (AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.Pet))
                        {
                            bool answer = await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No);

                            if (answer)
                            {
                                BusyIndicator1.IsRunning = true;

                                // The delete runs before the audit call. If Delete throws, no
                                // audit entry is written and the catch block shows the error.
                                await PetDetailViewModel.Delete(viewModel.Pet);
                                await AuthenticationService.Audit(AppResources.Pet, (int)DorleVo.Data.Enums.OperationEnum.Delete, viewModel.Pet.Oid);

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
                            // Without Delete permission the page goes back without an alert,
                            // unlike OnDeleteNote, which shows DeleteNotAuthorized.
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                            await Shell.Current.GoToAsync("..");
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

    /// <summary>
    /// Saves the pet. It validates, copies the picker and autocomplete values into viewModel.Pet,
    /// then calls New for an empty Oid or Update otherwise. On success it goes back one page.
    /// </summary>
    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                string error = IsValid();

                if (string.IsNullOrEmpty(error))
                {
                    bool webAvailable = AppHelper.IsInternetAvalaible();
                    if (webAvailable)
                    {
                        BusyIndicator1.IsRunning = true;

                        PetDetailViewModel viewModel = BindingContext as PetDetailViewModel;

                        // The navigation objects are cleared, and the related customer, gender and
                        // type are carried only by the Oid values copied from the combo boxes
                        // below.
                        viewModel.Pet.CompanyNavigation = null;
                        viewModel.Pet.CustomerNavigation = null;
                        viewModel.Pet.PetTypeNavigation = null;
                        viewModel.Pet.GenderNavigation = null;

                        // IsValid has already required a customer, so SelectedItem is non-null
                        // here.
                        var customer = ComboBoxCustomer.SelectedItem as NorroLor.Customer;
                        viewModel.Pet.Customer = customer.Oid;

                        // An unselected gender or type leaves the Pet's existing value unchanged
                        // rather than clearing it.
                        var gender = ComboBoxGender.SelectedItem as Gender;
                        if (gender != null)
                        {
                            viewModel.Pet.Gender = gender.Oid;
                        }


                        var t = ComboBoxType.SelectedItem as PetType;
                        if (t != null)
                        {
                            viewModel.Pet.PetType = t.Oid;
                        }

                        // Null Name and Microchip are stored as empty strings.
                        if (string.IsNullOrEmpty(viewModel.Pet.Name))
                        {
                            viewModel.Pet.Name = string.Empty;
                        }

                        if (string.IsNullOrEmpty(viewModel.Pet.Microchip))
                        {
                            viewModel.Pet.Microchip = string.Empty;
                        }

                        // A breed picked from the list wins over the typed text. Typing "Lab"
                        // without picking a suggestion stores "Lab" as the breed.
                        if (AutoCompleteBreed.SelectedItem != null)
                        {
                            var selectedBreed = AutoCompleteBreed.SelectedItem as Breed;
                            if (selectedBreed != null)
                            {
                                viewModel.Pet.Breed = selectedBreed.Name;
                            }
                        }
                        else
                        {
                            viewModel.Pet.Breed = AutoCompleteBreed.Text;
                        }

                        if (AutoCompleteColor.SelectedItem != null)
                        {
                            var selectedColor = AutoCompleteColor.SelectedItem as Models.Color;
                            if (selectedColor != null)
                            {
                                viewModel.Pet.Color = selectedColor.Name;
                            }
                        }
                        else
                        {
                            viewModel.Pet.Color = AutoCompleteColor.Text;
                        }

                        // The birthday is always taken from the picker, so it is never left null
                        // by this handler.
                        viewModel.Pet.Birthday = DatePickerBirthday.Date;

                        // An empty Oid marks a pet that has never been saved. It gets a new Guid,
                        // all flags false, IsActive true and the company of the signed-in user
                        // before the instance method New is called.
                        if (viewModel.Pet.Oid == Guid.Empty)
                        {
                            viewModel.Pet.Oid = Guid.NewGuid();
                            viewModel.Pet.HasAllergy = false;
                            viewModel.Pet.HasNote = false;

                            viewModel.Pet.Arthritic = false;
                            viewModel.Pet.Bites = false;
                            viewModel.Pet.Epileptic = false;
                            viewModel.Pet.Noisy = false;
                            viewModel.Pet.Shy = false;
                            viewModel.Pet.SoilsCage = false;

                            viewModel.Pet.IsActive = true;
                            viewModel.Pet.Company = AuthenticationService.AuthenticatedUser.Company;
                          
                            await viewModel.New(viewModel.Pet);
                        }
                        else
                        {
                            // Existing pets go through the static Update with the values copied
                            // above.
                            await PetDetailViewModel.Update(viewModel.Pet);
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

                // Reached after the success, offline and invalid paths, so the page can take the
                // next tap.
                IsBusy = false;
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

    /// <summary>
    /// When a breed is picked and the pet has no type yet, fills the type combo from the breed's
    /// code. Only Dog and Cat codes set a type. Any other code, or a type that is already chosen,
    /// leaves the combo as it is.
    /// </summary>
    private void AutoCompleteBreed_SelectionChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
    {
        var breed = e.AddedItems?.FirstOrDefault() as Breed;
        if (breed != null) {
            var viewmodel = BindingContext as PetDetailViewModel;
            if (!viewmodel.Pet.PetType.HasValue && ComboBoxType.SelectedItem == null)
            {
                switch (breed.Code)
                {
                    case PetTypeCode.Dog:
                        ComboBoxType.SelectedItem = viewmodel.GetPetTypeByCode(PetTypeCode.Dog);
                        break;
                    case PetTypeCode.Cat:
                        ComboBoxType.SelectedItem = viewmodel.GetPetTypeByCode(PetTypeCode.Cat);

                        break;
                }
            }
        }
    }

    /// <summary>
    /// Reloads the pet's notes through the view model and reports failure as false instead of
    /// throwing.
    /// </summary>
    async Task<bool> LoadNotes()
    {
        try
        {
            await (BindingContext as PetDetailViewModel).GetPetNotes();
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Deletes the note bound to the tapped menu item's CommandParameter after confirmation, audits
    /// it under the Pet resource name and reloads the notes list.
    /// </summary>
    private async void OnDeleteNote(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                bool webAvailable = AppHelper.IsInternetAvalaible();

                if (webAvailable)
                {
                    // The permission checked is Delete on the Pet entity, the same check
                    // ToolbarItemDelete_Clicked uses.
                    if (AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.Pet))
                    {
                        var menuItem = (Microsoft.Maui.Controls.MenuItem)sender;

                        bool answer = await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No);

                        if (answer)
                        {
                            var item = (menuItem.CommandParameter as NorroLor.PetNote);

                            BusyIndicator1.IsRunning = true;

                            await PetDetailViewModel.DeleteNote(item);

                            await AuthenticationService.Audit(AppResources.Pet, (int)DorleVo.Data.Enums.OperationEnum.Delete, item.Oid);

                            // The list is reloaded before IsBusy is cleared, so a tap during the
                            // reload is ignored.
                            await LoadNotes();

                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;

                            await DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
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
                        await DisplayAlert(AppResources.AppName, AppResources.DeleteNotAuthorized, AppResources.OK);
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

    /// <summary>
    /// Opens the tapped note for editing on PetNoteDetailPage when the user has Update permission
    /// on pets and the pet has been saved.
    /// </summary>
    private async void CollectionViewNote_SelectionChanged(object sender, Microsoft.Maui.Controls.SelectionChangedEventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;
                // Clearing SelectedItem at the end of this handler raises the event again with an
                // empty selection. This branch ends that second call by clearing IsBusy and
                // returning.
                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;
                    return;
            }
            var selectedNote = (PetNote)e.CurrentSelection[0];

            var viewModel = BindingContext as PetDetailViewModel;
            if (AuthenticationService.Update(DorleVo.Data.Enums.EntityEnum.Pet))
            {
                if (viewModel?.Pet?.Oid != Guid.Empty)
                {
                    // Unlike the new-note path, this handler shows no alert when permission is
                    // missing or the pet is unsaved; it only clears the selection.
                    isLoaded = false;

                    Dictionary<string, object> navigationParameter = new()
                    {
                        { "Pet", viewModel.Pet },
                        { "PetNote", selectedNote }
                    };

                    await Shell.Current.GoToAsync(nameof(PetNoteDetailPage), navigationParameter);
                }
            }
                // IsBusy is cleared before the selection is reset, so the nested event raised by
                // the next line can enter and take the empty-selection branch. The reset also lets
                // the same note be tapped again later.
                IsBusy = false;
                CollectionViewNote.SelectedItem = null;
            }
        }
        catch (Exception)
        {
            // Errors here are only absorbed, with no alert, and the selection is left as it was.
            IsBusy = false;
                
        }

    }
}
