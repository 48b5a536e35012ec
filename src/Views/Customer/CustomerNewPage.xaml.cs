/*
 * Creates a new customer or updates an existing one, using the customer held by the page's
 * CustomerNewViewModel binding context. On its first appearance the page checks connectivity and
 * copies any stored birthday into the date picker. Save validates the name and email entries,
 * normalizes the customer record, then either inserts it (empty Oid) or updates it. After a
 * successful save it clears the cached customer list and navigates back. The isLoaded/isLoading
 * pair guards the one-time load and the page's IsBusy flag guards save; either path's exception
 * handler resets its flags and shows the message from AppHelper.CheckError.
 */
using CommunityToolkit.Maui.Converters;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using Syncfusion.Data;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Carousel;
using Syncfusion.Maui.Inputs;
using System.Text;

namespace Dorrimex.Maui.Views.Customer;

public partial class CustomerNewPage : ContentPage
{
    /// <summary>
    /// Set after a load pass finishes, including the no-internet pass, so later appearances skip
    /// the load; reset on an exception so the next appearance tries again.
    /// </summary>
    bool isLoaded;
    /// <summary>
    /// True while a load pass is awaiting, so an appearance during that time does nothing.
    /// </summary>
    bool isLoading;
    public CustomerNewPage()
    {
        InitializeComponent();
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
                    // The binding context must be a CustomerNewViewModel; otherwise model is null,
                    // the next line throws, and the catch below reports it.
                    CustomerNewViewModel model = BindingContext as CustomerNewViewModel;
                    if (model.Customer.Birthday.HasValue)
                    {
                        // The stored birthday is shown in local time; with no birthday the picker
                        // keeps its current value.
                        DatePickerBirthday.Date = model.Customer.Birthday.Value.LocalDateTime;
                    }
                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    // Offline, the alert is shown and the page is still marked loaded, so it is
                    // not retried on later appearances.
                    await this.DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
                isLoading = false;
                isLoaded = true;
            }
        }catch (Exception ex)
        {
            this.isLoaded = false;
            this.isLoading = false;
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
        }
    }
    /// <summary>
    /// Returns an empty string when every rule passes, otherwise one line per failed rule; for a
    /// blank name and an email of "abc" it returns two lines. An empty email is accepted.
    /// </summary>
    public string IsValid()
    {
        StringBuilder builder = new StringBuilder();
        if (string.IsNullOrEmpty(EntryName.Text) || string.IsNullOrWhiteSpace(EntryName.Text))
        {
            builder.AppendLine(AppResources.NameRequired);
        }
        if(!string.IsNullOrEmpty(EntryEmail.Text) && !AppHelper.IsValidEmail(EntryEmail.Text)) 
        { 
            builder.AppendLine(AppResources.EmailNotValid);
        }
        return builder.ToString();
    }

    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Taps that arrive while a save is running are ignored until IsBusy is cleared below
            // or in the catch.
            if (!this.IsBusy)
            {
                this.IsBusy = true;
                string error = this.IsValid();
                if (string.IsNullOrEmpty(error))
                {
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;
                        CustomerNewViewModel model = BindingContext as CustomerNewViewModel;
                        // Navigation objects, gender and marital status are cleared, and the
                        // message type is taken from CustomerNewViewModel.GetMessageType, before
                        // the record is sent.
                        model.Customer.GenderNavigation = null;
                        model.Customer.MaritalStatus=null;
                        model.Customer.MessageTypeNavigation = null;
                        model.Customer.CompanyNavigation = null;
                        model.Customer.MaritalStatus = null;
                        model.Customer.Gender = null;
                        model.Customer.MessageType = CustomerNewViewModel.GetMessageType().Oid;
                        // Each of these text fields is null or empty only before its check;
                        // afterwards a null becomes an empty string.
                        if (string.IsNullOrEmpty(model.Customer.Name))
                        {
                            model.Customer.Name = string.Empty;
                        }
                        if (string.IsNullOrEmpty(model.Customer.Id))
                        {
                            model.Customer.Id = string.Empty;
                        }
                        if (string.IsNullOrEmpty(model.Customer.Email))
                        {
                            model.Customer.Email = string.Empty;
                        }
                        if (string.IsNullOrEmpty(model.Customer.Phone))
                        {
                            model.Customer.Phone = string.Empty;
                        }
                        if (string.IsNullOrEmpty(model.Customer.Mobile))
                        {
                            model.Customer.Mobile = string.Empty;
                        }
                        if (string.IsNullOrEmpty(model.Customer.Address))
                        {
                            model.Customer.Address = string.Empty;
                        }
                        if (string.IsNullOrEmpty(model.Customer.Address2))
                        {
                            model.Customer.Address2 = string.Empty;
                        }
                        if (string.IsNullOrEmpty(model.Customer.ZipCode))
                        {
                            model.Customer.ZipCode = string.Empty;
                        }
                        // City is cleared on every save.
                        model.Customer.City = null;
                        // The birthday comes from the picker once a date is in it; a picker left
                        // empty keeps the birthday the customer has, or none.
                        model.Customer.Birthday = DatePickerBirthday.Date ?? model.Customer.Birthday;
                        // An empty Oid means the customer has never been saved: the flags get
                        // defaults and the record gets a fresh Oid, active state, creation time
                        // and the signed-in user's company before it goes to model.New; any other
                        // Oid goes to the static Update.
                        if (model.Customer.Oid==Guid.Empty)
                        {
                            model.Customer.AcceptMarketing = false;
                            model.Customer.HasAllergy = false;
                            model.Customer.HasFormula = false;
                            model.Customer.HasNote = false;
                            model.Customer.HasStaff = false;
                            model.Customer.Password = string.Empty;
                            model.Customer.Oid = Guid.NewGuid();
                            model.Customer.IsActive = true;
                            model.Customer.Added= DateTime.Now;
                            model.Customer.Company = AuthenticationService.AuthenticatedUser.Company;
                            await model.New(model.Customer);
                        }
                        else
                        {
                            await CustomerNewViewModel.Update(model.Customer);
                        }
                        // Drops the in-memory customer list once the insert or update has
                        // completed.
                        InMemoryDataService.Customers = null;
                        BusyIndicator1.IsRunning = false;
                        await this.DisplayAlert(AppResources.AppName, AppResources.SaveSuccess, AppResources.OK);
                        // Navigation back happens only after the success alert is dismissed.
                        await Shell.Current.GoToAsync("..");
                    }
                    else
                    {
                        BusyIndicator1.IsRunning = false;
                        await this.DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                    }
                }
                else
                {
                    // Shows the lines collected by IsValid; nothing is sent to the server.
                    BusyIndicator1.IsRunning = false;
                    await this.DisplayAlert(AppResources.AppName, error, AppResources.OK);
                }
                this.IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            // Clearing IsBusy here lets the user tap save again after an error.
            this.IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string error = await AppHelper.CheckError(ex);
            await this.DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }
}
