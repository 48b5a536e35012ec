/*
 * Loads today's appointments through the page's AppointmentHistoryViewModel and shows how many
 * there are and which one comes next. The isLoading and isLoaded flags guard OnAppearing so that
 * data is fetched once, not on every appearance. A failed load, or a tap that opens the calendar,
 * clears isLoaded so the next appearance fetches again. The refresh toolbar button calls the same
 * loader and leaves both flags alone.
 */
namespace Dorrimex.Maui;

using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;

public partial class MainPage : ContentPage
{
    /// <summary>
    /// isLoading blocks a second load while one is still awaiting; isLoaded stops later appearances
    /// from reloading until it is cleared.
    /// </summary>
    private bool isLoaded, isLoading;
    public MainPage()
    {
        this.InitializeComponent();
    }

    protected override async void OnAppearing()
    {
        try
        {
            if(!isLoading && !isLoaded)
            {
                isLoading = true;

                base.OnAppearing();
                

                // Without a connection the alert is shown and the page is still marked loaded, so
                // later appearances do not retry until isLoaded is cleared.
                if (Dorrimex.Maui.Helpers.AppHelper.IsInternetAvalaible())
                {
                    BusyIndicator1.IsRunning = true;
                    bool loaded = await LoadData();
                    BusyIndicator1.IsRunning = false;
                    if (!loaded)
                    {
                        // Left unloaded so the next appearance tries again.
                        isLoading = false;
                        return;
                    }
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
        catch
        {
            // Any exception, including one from an alert, resets both flags so the next appearance
            // starts over.
            isLoaded = false;
            isLoading = false;
        }
    }

    private async void ToolbarItemRefresh_Clicked(object sender, EventArgs e)
    {
        BusyIndicator1.IsRunning = true;
        await LoadData();
        BusyIndicator1.IsRunning = false;
    }

    private async Task<bool> LoadData()
    {
        try
        {
            // The range runs from 00:00:00 to 23:59:59 of today, so dtTo is later and the span's
            // Days is 0, which passes both checks below.
            DateTime dtFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            DateTime dtTo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);


            if (dtTo.CompareTo(dtFrom) == 1)
            {
                if (dtTo.Subtract(dtFrom).Days <= 45)
                {
                    AppointmentHistoryViewModel viewModel = this.BindingContext as AppointmentHistoryViewModel;

                    await viewModel.GetData(dtFrom, dtTo);


                    // total appointments today
                    LabelTotalAppointmentsToday.Text = viewModel.Appointments.Count.ToString();

                    // next appointment
                    var nextAppointment = viewModel.Appointments.Where(p => p.Start >= DateTime.Now).OrderBy(p => p.Start).FirstOrDefault();
                    // Only appointments starting at or after now are considered; the earliest is
                    // shown as local short time plus customer name, e.g. "14:30 | name".
                    if (nextAppointment != null)
                    {
                        LabelNextAppointment.Text = nextAppointment.Start.LocalDateTime.ToShortTimeString() + " | " + nextAppointment.CustomerNavigation.Name;
                    }
                    else
                    {
                        LabelNextAppointment.Text = AppResources.None;
                    }
                }
                else
                {
                    BusyIndicator1.IsRunning = false;
                    // The "@d" placeholder in the resource text is replaced with the 45-day limit.
                    await DisplayAlert(AppResources.AppName, AppResources.PeriodNotGreater.Replace("@d", "45"), AppResources.OK);
                }
            }
            else
            {
                BusyIndicator1.IsRunning = false;
                await DisplayAlert(AppResources.AppName, AppResources.PeriodEndLess, AppResources.OK);
            }

            // True is also returned after a range alert, so only an exception counts as a failed
            // load.
            return true;
        }
        catch (Exception ex)
        {
            // The error is reported and the labels keep their previous text.
            BusyIndicator1.IsRunning = false;
            await DisplayAlert(AppResources.Error, await AppHelper.CheckError(ex), AppResources.OK);
            return false;
        }
    }

    private async void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // Clearing isLoaded makes the page reload its data when it next appears after the
        // calendar.
        this.isLoaded = false;
        await Shell.Current.GoToAsync("//calendar");
    }

    private async void CollectionView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        this.isLoaded = false;
        await Shell.Current.GoToAsync("//calendar");
    }
}
