/*
 * Shows notification settings and opens a message page for a chosen notification type. On first
 * appearance it asks the bound view model for data when the internet helper reports a connection,
 * and otherwise shows an alert. The two flags stop loads from repeating or overlapping. Selecting
 * an item navigates with that type, when the update check passes.
 */
using NorroLor;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.NotificationSettings;

public partial class NotificationSettingsPage : ContentPage
{
    /// <summary>
    /// isLoaded stays false after a failed or offline attempt, so the next appearance retries.
    /// </summary>
    bool isLoaded, isLoading;

    public NotificationSettingsPage()
    {
        InitializeComponent();
        RegisterRoutes();
    }

    private void RegisterRoutes()
    {
        // GoToAsync below finds the message page by this route name.
        Routing.RegisterRoute("NotificationSettingsMessagePage", 
                              typeof(NotificationSettingsMessagePage));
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
                    isLoaded = LoadData();
                else
                    await DisplayAlert(AppResources.AppName,
                                       AppResources.NoInternet,
                                       AppResources.OK);

                isLoading = false;
            }
        }
        catch
        {
            // Resetting both flags after an exception lets the next appearance try loading again.
            isLoaded = isLoading = false;
        }
    }

    private bool LoadData()
    {
        try
        {
            (BindingContext as NotificationSettingsViewModel).GetData();
            return true;
        }
        catch
        {
            return false;
        }
    }

    private async void CollectionView_SelectionChanged(object sender, 
                                                       SelectionChangedEventArgs e)
    {
        try
        {
            if (!IsBusy)
            {
                IsBusy = true;

                if (e.CurrentSelection.Any() == false)
                {
                    IsBusy = false;
                    return;
                }

                IsBusy = false;

                if (AuthenticationService.Update(DorleVo.Data.Enums.EntityEnum.NotificationSetting))
                {
                    // Clearing isLoaded makes OnAppearing reload the data on return from the
                    // message page.
                    isLoaded = false;

                    NotificationType parameter =
                        (NotificationType)e.CurrentSelection[0];

                    var myParameters = new Dictionary<string, object>
                    {
                        { "NotificationType", parameter }
                    };

                    await Shell.Current.GoToAsync("NotificationSettingsMessagePage", myParameters);
                }

                // Clearing the selection lets the same item raise SelectionChanged again later.
                CollectionView1.SelectedItem = null;
            }
        }
        catch
        {
            IsBusy = false;
        }
    }
}
