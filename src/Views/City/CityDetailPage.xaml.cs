/*
 * Creates, edits and deletes a city record through the CityDetailViewModel set as the page's
 * BindingContext. On its first appearance the page loads the states into a combo box and selects
 * the state the view model returns. The toolbar Save and Delete handlers each check input or
 * permission and connectivity, call the view model, show a result alert and navigate back. The
 * page's IsBusy flag stops a second tap from starting another save or delete while one is running,
 * and the isLoading/isLoaded pair stops the load from running again on later appearances.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.City;
public partial class CityDetailPage : ContentPage
{
    /// <summary>
    /// isLoaded stays true after a load finishes, so coming back to the page does not reload the
    /// states; isLoading blocks a second entry while the load is awaiting.
    /// </summary>
    bool isLoaded = false;
    bool isLoading = false;
    public CityDetailPage()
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
                if (Helpers.AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;
                    CityDetailViewModel viewModel = BindingContext as CityDetailViewModel;
                    await viewModel.GetStates();
                    // The selection is read only after GetStates has completed, so it is set
                    // against the freshly loaded list.
                    ComboBoxState.SelectedItem = viewModel.GetState();

                    BusyIndicator1.IsRunning = false;
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet, AppResources.OK);
                }
                // This runs after the offline branch too, so when there is no connection the load
                // is not tried again on later appearances.
                isLoading = false;
                isLoaded = true;
            }
        }
        catch (Exception ex)
        {
            // Clearing isLoaded lets the load run again the next time the page appears; the
            // indicator is stopped and the error is shown.
            isLoaded = false;
            isLoading = false;
            BusyIndicator1.IsRunning = false;
            string error = await Helpers.AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }
    /// <summary>
    /// Returns an empty string when the input passes, otherwise one line per failed rule; Save
    /// treats any non-empty result as the message to show.
    /// </summary>
    public string IsValid()
    {
        System.Text.StringBuilder msg = new System.Text.StringBuilder();
        // A name made only of spaces, such as "   ", also counts as missing and adds the
        // NameRequired line.
        if ((string.IsNullOrEmpty(EntryName.Text) || string.IsNullOrWhiteSpace(EntryName.Text)))
            msg.AppendLine(AppResources.NameRequired);
        return msg.ToString();
    }
    private async void ToolbarItemDelete_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (IsBusy==false)
            {
                IsBusy = true;
                if (Helpers.AppHelper.IsInternetAvalaible())
                {
                    CityDetailViewModel viewModel = BindingContext as CityDetailViewModel;
                    // Delete goes ahead only for a stored record (non-empty Oid) when
                    // AuthenticationService allows city deletes; otherwise the page just navigates
                    // back.
                    if (viewModel.City.Oid != Guid.Empty && AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.City))
                    {
                        if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText, AppResources.Yes, AppResources.No))
                        {
                            BusyIndicator1.IsRunning = true;
                            await CityDetailViewModel.Delete(viewModel.City);
                            // The audit entry is written only after Delete returns; if Delete
                            // throws, no entry is made and the catch shows the error.
                            await AuthenticationService.Audit(AppResources.City, 3, viewModel.City.Oid);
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
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string error = await Helpers.AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }
    private async void ToolbarItemSave_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (IsBusy == false)
            {
                IsBusy = true;
                string error = IsValid();
                if (string.IsNullOrEmpty(error))
                {
                    if (Helpers.AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;
                        CityDetailViewModel viewModel = BindingContext as CityDetailViewModel;

                        // Both navigation objects are set to null before the save, and the chosen
                        // state is carried only as its Oid in City.State.
                        viewModel.City.StateNavigation = null;
                        viewModel.City.CompanyNavigation = null;

                        if (string.IsNullOrEmpty(viewModel.City.Name))
                            viewModel.City.Name = string.Empty;

                        // If nothing is selected, City.State keeps the value it already had.
                        NorroLor.State state = ComboBoxState.SelectedItem as NorroLor.State;
                        if (state != null)
                            viewModel.City.State = state.Oid;

                        // An empty Oid marks a new record: it is set active, given the signed-in
                        // user's company and a freshly generated Oid, and then sent through New;
                        // any other record goes through Update.
                        if (viewModel.City.Oid == Guid.Empty)
                        {
                            viewModel.City.IsActive = true;
                            viewModel.City.Company = AuthenticationService.AuthenticatedUser.Company;
                            viewModel.City.Oid = Guid.NewGuid();
                            await viewModel.New(viewModel.City);
                        }
                        else
                            await CityDetailViewModel.Update(viewModel.City);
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
                // Reached on every path that does not throw, including failed validation and no
                // connection, so the Save button works again.
                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            // Clearing the busy state here lets the user retry the save after the error alert.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;
            string error = await Helpers.AppHelper.CheckError(ex);
            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }
}
