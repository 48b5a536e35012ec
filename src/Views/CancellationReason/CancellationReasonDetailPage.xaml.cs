/*
 * Code-behind for a page that edits one cancellation reason held by the
 * CancellationReasonDetailViewModel in BindingContext. Save validates the name entry and checks
 * connectivity. It then creates the record when its Oid is empty, or updates it otherwise, and
 * navigates back. Delete asks for confirmation only for a stored record when
 * AuthenticationService.Delete allows it, then deletes, audits and navigates back. Both handlers
 * use the page's IsBusy flag to ignore repeated taps, and reset it and BusyIndicator1 on any
 * exception.
 */
using Dorrimex.Maui.Resources.Strings;
using System.Text;
using NorroLor;
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.ViewModels;
using Syncfusion.Maui.Core;


namespace Dorrimex.Maui.Views.CancellationReason;

public partial class CancellationReasonDetailPage : ContentPage
{
    public CancellationReasonDetailPage()
    {
        InitializeComponent();
    }
    /// <summary>
    /// Returns an empty string when the form is valid; otherwise it returns one newline-terminated
    /// message per failed check.
    /// </summary>
    public string IsValid()
    {
        var sb = new StringBuilder();

        // IsNullOrWhiteSpace already covers the empty case, so a name of "   " fails here and adds
        // NameRequired.
        if (string.IsNullOrEmpty(EntryName.Text) || string.IsNullOrWhiteSpace(EntryName.Text)) sb.AppendLine(AppResources.NameRequired);

        return sb.ToString();
    }

    private async void ToolbarItemDelete_Clicked(object sender, EventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                if (AppHelper.IsInternetAvalaible())
                {
                    var viewModel = BindingContext as CancellationReasonDetailViewModel;

                    // A record with an empty Oid has never been saved, so it skips the
                    // confirmation. The same happens when AuthenticationService.Delete returns
                    // false, and the page just navigates back.
                    if (viewModel.CancellationReason.Oid != Guid.Empty && AuthenticationService.Delete(DorleVo.Data.Enums.EntityEnum.CancellationReason))
                    {
                        if (await DisplayAlert(AppResources.AppName, AppResources.DeleteText
                            , AppResources.Yes, AppResources.No))
                        {
                            BusyIndicator1.IsRunning = true;

                            await CancellationReasonDetailViewModel.Delete(viewModel.CancellationReason);

                            // Runs only after Delete has finished, and logs the deleted record's
                            // Oid.
                            await AuthenticationService.Audit(AppResources.CancellationReason, 3, viewModel.CancellationReason.Oid, "");

                            BusyIndicator1.IsRunning = false;

                            await DisplayAlert(AppResources.AppName, AppResources.DeleteSuccess
                                , AppResources.OK);
                                   
                            await Shell.Current.GoToAsync("..");
                        }
                        else
                        {
                            // Declining the confirmation clears the busy state so later taps on
                            // delete or save are handled again.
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

                    await DisplayAlert(AppResources.AppName, AppResources.NoInternet
                        , AppResources.OK);
                }
            }
        }
        catch (Exception ex)
        {
            // Resets both flags before awaiting the error text, so the page stays usable after a
            // failure.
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

                var validationString = IsValid();
                // An empty result from IsValid means every check passed.
                if (string.IsNullOrEmpty(validationString))
                {
                    if (AppHelper.IsInternetAvalaible())
                    {
                        BusyIndicator1.IsRunning = true;

                        var viewModel = BindingContext as CancellationReasonDetailViewModel;
                        // Only the Company value is kept on the record; the navigation object is
                        // cleared before the record reaches New or Update.
                        viewModel.CancellationReason.CompanyNavigation = null;

                        // Empty Oid marks a new record. It becomes active, takes the signed-in
                        // user's company and gets a fresh Guid, so a later save goes through
                        // Update.
                        if (viewModel.CancellationReason.Oid == Guid.Empty)
                        {
                            viewModel.CancellationReason.IsActive = true;

                            viewModel.CancellationReason.Company = AuthenticationService.AuthenticatedUser.Company;

                            viewModel.CancellationReason.Oid = Guid.NewGuid();

                            // Validation checks EntryName, not the model, so this keeps Name
                            // non-null when the record is passed to New.
                            if (string.IsNullOrEmpty(viewModel.CancellationReason.Name)) viewModel.CancellationReason.Name = string.Empty;

                            await viewModel.New(viewModel.CancellationReason);
                        }
                        else
                        {
                            await CancellationReasonDetailViewModel.Update(viewModel.CancellationReason);
                        }
                        BusyIndicator1.IsRunning = false;

                        await DisplayAlert(AppResources.AppName, AppResources.SaveSuccess
                            , AppResources.OK);

                        await Shell.Current.GoToAsync("..");
                    }
                    else
                    {
                        BusyIndicator1.IsRunning = false;

                        await DisplayAlert(AppResources.AppName, AppResources.NoInternet
                            , AppResources.OK);
                    }
                }
                else
                {
                    BusyIndicator1.IsRunning = false;

                    await DisplayAlert(AppResources.AppName, validationString, AppResources.OK);
                }
                // Reached after success, no connection or failed validation, so IsBusy is cleared
                // on each non-exception path.
                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            // Mirrors the delete handler's recovery so an exception from New, Update or navigation
            // does not leave the page locked.
            IsBusy = false;
            BusyIndicator1.IsRunning = false;

            string error = await AppHelper.CheckError(ex);

            await DisplayAlert(AppResources.Error, error, AppResources.OK);
        }
    }
}
