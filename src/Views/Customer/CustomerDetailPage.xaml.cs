/*
 * Code-behind for a customer edit page that fills its pickers and the customer's notes and pets
 * from a CustomerDetailViewModel held in BindingContext, checks the entered fields, and creates,
 * updates or deletes the customer through that view model. OnAppearing loads everything once per
 * stay on the page, guarded by the isLoading and isLoaded flags. Handlers that open a note or pet
 * page clear isLoaded first, so coming back reloads the lists. The toolbar, delete and selection
 * handlers use the page's IsBusy as a guard against running twice at once. Most failures are shown
 * as an alert through AppHelper.CheckError; the note and pet loaders and the list selection
 * handlers drop them instead.
 */
using NorroLor;
using DorleVo.Data.Enums;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.Customer;

public partial class CustomerDetailPage : ContentPage
{
    /// <summary>
    /// Set true after a first load and back to false before opening a note or pet page, or after a
    /// failed load. While it is true, OnAppearing does nothing, so the form keeps what the user
    /// typed when the page shows again.
    /// </summary>
    private bool isLoaded = false;
    /// <summary>
    /// True only while OnAppearing awaits its loads, so an appearance that arrives in the meantime
    /// skips the load instead of starting a second one.
    /// </summary>
    private bool isLoading = false;

    #region Constructor

    public CustomerDetailPage()
    {
        InitializeComponent();
        RegisterRoutes();
    }

    private void RegisterRoutes()
    {
        // The route name is the class name, which matches the nameof(CustomerNoteDetailPage)
        // target the note handlers pass to GoToAsync.
        Routing.RegisterRoute(nameof(CustomerNoteDetailPage), typeof(CustomerNoteDetailPage));
    }

    #endregion

    #region Page

    /// <summary>
    /// This is async void because it overrides a void method, so exceptions from the awaited loads
    /// have to be handled here. The catch does this by resetting both flags, so the next appearance
    /// tries the load again.
    /// </summary>
    protected async override void OnAppearing()
    {
        try
        {
            if (!isLoading && !isLoaded)
            {
                isLoading = true;
                base.OnAppearing();

                // With no connection nothing is loaded, but isLoaded still becomes true below.
                // Later appearances therefore skip the load until a note or pet page is opened or
                // a load fails.
                if (AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;

                    // The as-cast gives null if BindingContext holds another type; the calls below
                    // need a CustomerDetailViewModel to be set before the page appears.
                    var viewModel = BindingContext as CustomerDetailViewModel;
                    
                    // The lookup lists are requested before any combo box gets its selected item,
                    // so each value chosen below comes from a list that has already been filled;
                    // only GetCities is awaited.
                    viewModel.GetGenders();
                    viewModel.GetMaritalStatus();
                    viewModel.GetMessageTypes();
                    await viewModel.GetCities();                  

                    // Save later reads city, gender, marital status and message type back from
                    // these controls, so what is selected here is written unless the user changes
                    // it.
                    ComboBoxCity.SelectedItem = viewModel.GetCity();
                    ComboBoxGender.SelectedItem = viewModel.GetGender();
                    ComboBoxMaritalStatus.SelectedItem = viewModel.GetMaritalStatu();
                    ComboBoxMessageType.SelectedItem = viewModel.GetMessageType();

                    // Birthday is nullable; when it is null the picker stays empty.
                    if (viewModel.Customer.Birthday != null)
                    {
                        DatePickerBirthday.Date = viewModel.Customer.Birthday.Value.LocalDateTime;
                    }

                    // An empty Oid marks a customer that has not been saved yet; Save gives it a
                    // new Guid. The note and pet handlers also refuse an empty Oid, so these tabs
                    // stay hidden and unloaded until then.
                    if (viewModel.Customer.Oid == Guid.Empty)
                    {
                        TabItemNotes.IsVisible = false;
                        TabItemPets.IsVisible = false;
                    }
                    else
                    {
                        TabItemNotes.IsVisible = true;
                        TabItemPets.IsVisible = true;

                        // LoadNotes and LoadPets return false instead of throwing, so a failed
                        // note load does not stop the pet load or leave the busy indicator
                        // running.
                        await LoadNotes();
                        await LoadPets();
                    }

                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }

                // Reached on both the online and the offline path.
                isLoading = false;
                isLoaded = true;

            }

        }
        catch (Exception ex)
        {
            // Clearing isLoaded lets the next OnAppearing run the whole load again.
            isLoaded = false;
            isLoading = false; 
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
        }

    }

    #endregion

    #region Validation

    /// <summary>
    /// Returns an empty string when the form passes, otherwise one resource message per failed
    /// rule, each ended by a line break from AppendLine. It reads the entry and combo box controls
    /// directly, not the view model. Example: a name of two spaces, message type SMS, and empty
    /// mobile and email give NameRequired and then MobileRequired on two lines. The email format
    /// check is skipped because the email is empty.
    /// </summary>
    public string IsValid()
    {
        System.Text.StringBuilder errorMessage = new System.Text.StringBuilder();

        // validate all required fields
        if (string.IsNullOrEmpty(EntryName.Text) || (string.IsNullOrWhiteSpace(EntryName.Text)))
        {
            // Reached when the name is null, empty or only whitespace.
            errorMessage.AppendLine(AppResources.NameRequired);
        }               

        // The format check runs only on a non-empty email; whether an email is required at all
        // depends on the message type below.
        if (!string.IsNullOrEmpty(EntryEmail.Text) && (!AppHelper.IsValidEmail(EntryEmail.Text)))
        {
            errorMessage.AppendLine(AppResources.EmailNotValid);
        }

        // With no message type selected, neither email nor mobile is required.
        if (ComboBoxMessageType.SelectedItem is MessageType messageType)
        {
            if (messageType.Code == (int)MessageTypeEnum.TODOS || messageType.Code == (int)MessageTypeEnum.EMAIL)
            {
                if (string.IsNullOrEmpty(EntryEmail.Text) || (string.IsNullOrWhiteSpace(EntryEmail.Text)))
                {
                    errorMessage.AppendLine(AppResources.EmailRequired);
                }
            }

            if (messageType.Code == (int)MessageTypeEnum.TODOS || messageType.Code == (int)MessageTypeEnum.SMS)
            {
                if (string.IsNullOrEmpty(EntryMobile.Text) || (string.IsNullOrWhiteSpace(EntryMobile.Text)))
                {
                    errorMessage.AppendLine(AppResources.MobileRequired);
                }
            }            
        }

        return errorMessage.ToString();
    }

    #endregion

    #region Events

    /// <summary>
    /// Opens the pet detail page with a null "Pet" route parameter. This is allowed only for a
    /// saved customer and a user with create permission on EntityEnum.PaginaCliente. An unsaved
    /// customer and a missing permission both get the CreateNotAuthorized alert.
    /// </summary>
    private async void ImageButtonNewPet_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (AppHelper.IsInternetAvalaible())
            {
                if ((BindingContext as CustomerDetailViewModel)?.Customer?.Oid != Guid.Empty && AuthenticationService.Create(EntityEnum.PaginaCliente))
                {
                    // Cleared before navigating so that returning to this page runs the
                    // OnAppearing load again and the pet list is fetched anew.
                    isLoaded = false;

                    Dictionary<string, object> routeParameters = new()
                    {
                        { "Pet", null }
                    };

                    await Shell.Current.GoToAsync(nameof(Pet.PetDetailPage), routeParameters);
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
            string errorMessage = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
        }
    }

   

    /// <summary>
    /// Makes the same checks as the new-pet handler. The note page gets the current customer and a
    /// null "CustomerNote" route parameter.
    /// </summary>
    private async void ImageButtonNewNote_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (AppHelper.IsInternetAvalaible())
            {
                var viewModel = BindingContext as CustomerDetailViewModel;

                if (viewModel?.Customer?.Oid != Guid.Empty && AuthenticationService.Create(EntityEnum.PaginaCliente))
                {
                    isLoaded = false;

                    Dictionary<string, object> routeParameters = new()
                    {
                        { "Customer", viewModel.Customer },
                        { "CustomerNote", null }
                    };

                    await Shell.Current.GoToAsync(nameof(CustomerNoteDetailPage), routeParameters);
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
            string errorMessage = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
        }
    }

    /// <summary>
    /// Deletes the customer after a Yes answer, records an audit entry and goes back one page.
    /// IsBusy is set first, so a second tap while this runs is ignored.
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
                    var viewModel = BindingContext as CustomerDetailViewModel;            
   
                    // An unsaved customer, or a user without delete permission, takes the else
                    // branch, which goes back without any message.
                    if (viewModel.Customer.Oid != Guid.Empty && AuthenticationService.Delete(EntityEnum.PaginaCliente))
                    {
                        if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                        {
                            BusyIndicator1.IsRunning = true;
                            await CustomerDetailViewModel.Delete(viewModel.Customer);
                            // The audit entry takes the Customer resource label, ActionEnum.DELETE
                            // as an int, the deleted customer's Oid and an empty string. It runs
                            // only after Delete has returned.
                            await AuthenticationService.Audit(AppResources.Customer, (int)ActionEnum.DELETE, viewModel.Customer.Oid, "");

                            BusyIndicator1.IsRunning = false;
                            await DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess, AppResources.OK);
                            await Shell.Current.GoToAsync("..");
                        }
                        else
                        {
                            IsBusy = false;
                            BusyIndicator1.IsRunning = false;
                            // Answering No leaves the page open and releases the busy guard for
                            // another try.
                            return;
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
            string errorMessage = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
        }
    }

    /// <summary>
    /// Validates the form and copies the combo box, date picker and default values onto the view
    /// model's customer. It then inserts the customer when its Oid is empty, updates it otherwise,
    /// and returns to the previous page. A validation failure or a missing connection shows an
    /// alert and stays on the page. IsBusy is released at the end of every path that does not
    /// throw.
    /// </summary>
    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;
                // Validation runs before the connection check, so an offline user still sees field
                // errors first.
                var errorMessage = IsValid();

                if (string.IsNullOrEmpty(errorMessage))
                {
                    if (AppHelper.IsInternetAvalaible())
                    {                        
                        BusyIndicator1.IsRunning = true;

                        var viewModel = BindingContext as CustomerDetailViewModel;      

                        // After this step the customer carries gender, message type and company
                        // only as key values, not as attached objects, and the marital status key
                        // is cleared.
                        viewModel.Customer.GenderNavigation = null;
                        viewModel.Customer.MaritalStatus = null;
                        viewModel.Customer.MessageTypeNavigation = null;
                        viewModel.Customer.CompanyNavigation = null;

                        if (ComboBoxMessageType.SelectedItem is MessageType messageType)
                        {
                            viewModel.Customer.MessageType = messageType.Oid;
                        }

                        // With nothing selected, MaritalStatus stays null because it was cleared
                        // above. Message type, gender and city instead keep the keys they had
                        // before.
                        if (ComboBoxMaritalStatus.SelectedItem is NorroLor.MaritalStatus maritalStatu)
                        {
                            viewModel.Customer.MaritalStatus = maritalStatu.Oid;
                        }

                        if (ComboBoxGender.SelectedItem is NorroLor.Gender gender)
                        {
                            viewModel.Customer.Gender = gender.Oid;
                        }

                        // Each of these eight text fields ends up non-null: a null or empty value
                        // becomes string.Empty, and any other value, spaces included, is left as
                        // it is.
                        if (string.IsNullOrEmpty(viewModel.Customer.Name))
                        {
                            viewModel.Customer.Name = string.Empty;
                        }

                        if (string.IsNullOrEmpty(viewModel.Customer.Id))
                        {
                            viewModel.Customer.Id = string.Empty;
                        }

                        if (string.IsNullOrEmpty(viewModel.Customer.Email))
                        {
                            viewModel.Customer.Email = string.Empty;
                        }

                        if (string.IsNullOrEmpty(viewModel.Customer.Phone))
                        {
                            viewModel.Customer.Phone = string.Empty;
                        }

                        if (string.IsNullOrEmpty(viewModel.Customer.Mobile))
                        {
                            viewModel.Customer.Mobile = string.Empty;
                        }

                        if (string.IsNullOrEmpty(viewModel.Customer.Address))
                        {
                            viewModel.Customer.Address = string.Empty;
                        }

                        if (string.IsNullOrEmpty(viewModel.Customer.Address2))
                        {
                            viewModel.Customer.Address2 = string.Empty;
                        }

                        if (string.IsNullOrEmpty(viewModel.Customer.ZipCode))
                        {
                            viewModel.Customer.ZipCode = string.Empty;
                        }

                        if (ComboBoxCity.SelectedItem is NorroLor.City city)
                        {
                            viewModel.Customer.City = city.Oid;
                        }

                        // Birthday takes the picker's date once one is in it; a picker left empty
                        // keeps the birthday the customer has, or none.
                        viewModel.Customer.Birthday = DatePickerBirthday.Date ?? viewModel.Customer.Birthday;

                        // A new customer gets fixed defaults: AcceptMarketing and the four Has
                        // flags false, an empty password, active, the current time as Added, and
                        // the signed-in user's company.
                        if (viewModel.Customer.Oid == Guid.Empty)
                        {
                            viewModel.Customer.AcceptMarketing = false;

                            viewModel.Customer.HasAllergy = false;
                            viewModel.Customer.HasFormula = false;
                            viewModel.Customer.HasNote = false;
                            viewModel.Customer.HasStaff = false;

                            viewModel.Customer.Password = string.Empty;

                            viewModel.Customer.Oid = Guid.NewGuid();
                            viewModel.Customer.IsActive = true;
                            // DateTime.Now is local time, not UTC.
                            viewModel.Customer.Added = DateTime.Now;

                            viewModel.Customer.Company = AuthenticationService.AuthenticatedUser.Company;

                            await viewModel.New(viewModel.Customer);
                        }
                        else
                        {
                            await CustomerDetailViewModel.Update(viewModel.Customer);
                        }

                        // Drops the customer list kept in InMemoryDataService after either an
                        // insert or an update, so code that reads it next finds null rather than
                        // the list from before this save.
                        InMemoryDataService.Customers = null;
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
                        // Goes back one level in the Shell stack; IsBusy is reset only after this
                        // returns.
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
                    await DisplayAlert(AppResources.AppName, errorMessage, AppResources.OK);
                }       
                
                IsBusy = false;
            }

        }
        catch (Exception ex)
        {
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string errorMessage = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
        }
    }

    /// <summary>
    /// Keeps the email and mobile hints in step with IsValid. EmailField shows exactly when the
    /// message type makes an email required, and MobileField exactly when it makes a mobile
    /// required. With no message type selected, the hints stay as they were.
    /// </summary>
    private void ComboBoxMessageType_SelectionChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
    {
        if (ComboBoxMessageType.SelectedItem is MessageType messageType)
        {
            if (messageType.Code == (int)MessageTypeEnum.TODOS || messageType.Code == (int)MessageTypeEnum.EMAIL)
            {
                InputLayoutEmail.Hint = AppResources.EmailField;
            }
            else
            {
                InputLayoutEmail.Hint = AppResources.Email;
            }

            if (messageType.Code == (int)MessageTypeEnum.TODOS || messageType.Code == (int)MessageTypeEnum.SMS)
            {
                InputLayoutMobile.Hint = AppResources.MobileField;
            }
            else
            {
                InputLayoutMobile.Hint = AppResources.Mobile;
            }
        }
    }

    #endregion
    #region Notes

    /// <summary>
    /// Asks the view model to fetch the customer's notes again. Returns true on success and false
    /// on any exception, and the user is not shown the exception.
    /// </summary>
    private async Task<bool> LoadNotes()
    {
        try
        {
            var viewModel = BindingContext as CustomerDetailViewModel;
            await viewModel.GetCustomerNotes();

            return true;
        }
        catch (Exception ex)
        {
            return false;
        }
    }

    /// <summary>
    /// Deletes the note carried as CommandParameter by the MenuItem that raised the event. The
    /// steps run in order: confirm, delete, audit, reload the notes, then release IsBusy and report
    /// success. A sender that is not a MenuItem makes the cast throw into the catch.
    /// </summary>
    private async void OnDeleteNote(object sender, EventArgs e)
    {
        try
        {   
            if (!IsBusy)
            {
                IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    if (AuthenticationService.Delete(EntityEnum.PaginaCliente))
                    {
                        MenuItem menuItem = (MenuItem)sender;
                        if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                        {
                            NorroLor.CustomerNote customerNote = menuItem.CommandParameter as CustomerNote;

                            BusyIndicator1.IsRunning = true;
                            await CustomerDetailViewModel.DeleteNote(customerNote);
                            // The audit entry is filed under the Customer label but with the
                            // note's own Oid.
                            await AuthenticationService.Audit(AppResources.Customer, (int)ActionEnum.DELETE, customerNote.Oid, "");
                            // Reloading before IsBusy is released keeps the other list actions
                            // blocked until the fetch finishes.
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
            string errorMessage = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
        }
    }

    /// <summary>
    /// Opens the tapped note in CustomerNoteDetailPage, with the customer and the note as route
    /// parameters, if the user has update permission on EntityEnum.PaginaCliente. Without that
    /// permission the tap only clears the selection.
    /// </summary>
    private async void CollectionViewNote_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                // Clearing SelectedItem at the end raises this event again with an empty
                // selection; this branch ends that second call.
                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;
                    return;
                }

                NorroLor.CustomerNote customerNote = (NorroLor.CustomerNote)e.CurrentSelection[0];
                var viewModel = BindingContext as CustomerDetailViewModel;

                // IsBusy is released before navigating, so the SelectedItem reset below can make
                // its own empty pass through this handler.
                IsBusy = false;
                if (AuthenticationService.Update(EntityEnum.PaginaCliente))
                {
                    if (viewModel?.Customer?.Oid != Guid.Empty)
                    {
                        isLoaded = false;
                        Dictionary<string, object> routeParameters = new()
                        {
                            { "Customer", viewModel.Customer },
                            { "CustomerNote", customerNote },
                        };

                        await Shell.Current.GoToAsync(nameof(CustomerNoteDetailPage), routeParameters);
                    }
                }
                
                // Without this reset, tapping the same note again would raise no SelectionChanged,
                // because it would still be selected.
                CollectionViewNote.SelectedItem = null;
            }
        }
        catch (Exception ex)
        {
            // Failures here only release IsBusy; no alert is shown.
            IsBusy = false;
        }
    }

    #endregion

    #region Pets

    /// <summary>
    /// Follows the same pattern as LoadNotes, for the customer's pets.
    /// </summary>
    private async Task<bool> LoadPets()
    {
        try
        {
            var viewModel = BindingContext as CustomerDetailViewModel;
            await viewModel.GetPets();

            return true;
        }
        catch (Exception ex)
        {
            return false;
        }
    }

    /// <summary>
    /// Mirrors OnDeleteNote for a pet taken from the MenuItem's CommandParameter. The audit entry
    /// again uses the Customer label with the pet's Oid, and the pet list is fetched again before
    /// IsBusy is released.
    /// </summary>
    private async void OnDeletePet(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    if (AuthenticationService.Delete(EntityEnum.PaginaCliente))
                    {
                        MenuItem menuItem = (MenuItem)sender;
                        if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                        {
                            NorroLor.Pet pet = menuItem.CommandParameter as NorroLor.Pet;

                            BusyIndicator1.IsRunning = true;
                            await CustomerDetailViewModel.DeletePet(pet);
                            await AuthenticationService.Audit(AppResources.Customer, (int)ActionEnum.DELETE, pet.Oid, "");
                            await LoadPets();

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
            string errorMessage = await AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
        }
    }

    /// <summary>
    /// Works like the note selection handler, but only the pet goes to PetDetailPage, as "Pet"; the
    /// customer is not among the route parameters.
    /// </summary>
    private async void CollectionViewPets_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                if (!e.CurrentSelection.Any())
                {
                    IsBusy = false;
                    return;
                }

                NorroLor.Pet pet = (NorroLor.Pet)e.CurrentSelection[0];
                var viewModel = BindingContext as CustomerDetailViewModel;

                IsBusy = false;
                if (AuthenticationService.Update(EntityEnum.PaginaCliente))
                {
                    if (viewModel?.Customer?.Oid != Guid.Empty)
                    {
                        isLoaded = false;
                        Dictionary<string, object> routeParameters = new()
                        {
                            { "Pet", pet }
                        };

                        await Shell.Current.GoToAsync(nameof(Pet.PetDetailPage), routeParameters);
                    }
                }
                                    
                // Works as the reset does for notes: the same pet can be tapped again, and this
                // handler is re-entered with an empty selection.
                CollectionViewPets.SelectedItem = null;
            }
        }
        catch (Exception ex)
        {
            // As with notes, errors only release IsBusy.
            IsBusy = false;
        }
    }

    #endregion

}
