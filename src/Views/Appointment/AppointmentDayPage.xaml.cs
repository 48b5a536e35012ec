/*
 * Charts appointment quantities per description for a chosen date range. On first appearance, if
 * online, it sets the start picker to the first of the current month and the end picker to the end
 * of today, then loads data. The two flags stop this from running again on later appearances.
 * GetData turns the picker dates into whole days, alerts if the end is not after the start or the
 * span exceeds 45 days, and otherwise binds the fetched items to the column series. The refresh
 * button, and date changes made after the first load, call GetData again.
 */
using Dorrimex.Maui.Helpers;
using Dorrimex.Maui.Models;
using Dorrimex.Maui.Resources.Strings;
using Dorrimex.Maui.ViewModels;

namespace Dorrimex.Maui.Views.Appointment
{
    public partial class AppointmentDayPage : ContentPage
    {
        /// <summary>
        /// isLoading blocks re-entry while the first load is awaiting. isLoaded stops reloads on
        /// later appearances and gates the date handlers, so the picker dates set during the first
        /// load trigger no extra fetch.
        /// </summary>
        private bool
            isLoaded,
            isLoading;

        public
        AppointmentDayPage( ) {
            InitializeComponent( );
            BindingContext = new AppointmentDayViewModel( );
        }

        protected
        override
        async
        void
        OnAppearing( ) {
            try {
                if ( !isLoading
                    && !isLoaded ) {
                    isLoading = true;

                    base.OnAppearing( );
                    if ( AppHelper.IsInternetAvalaible( ) ) {
                        BusyIndicator1.IsRunning = true;
                        // Example: on 17 March the range becomes 1 March 00:00:00 to 17 March
                        // 23:59:59.
                        DatePickerStart.Date =
                        new DateTime( DateTimeOffset.Now.Year,
                                      DateTimeOffset.Now.Month,
                                      1 );
                        DatePickerEnd.Date =
                        new DateTime( DateTimeOffset.Now.Year,
                                      DateTimeOffset.Now.Month,
                                      DateTimeOffset.Now.Day,
                                      23,
                                      59,
                                      59 );
                        await GetData( );
                        BusyIndicator1.IsRunning = false;
                    }
                    else {
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert( AppResources.AppName,
                                            AppResources.NoInternet,
                                            AppResources.OK );
                    }

                    // Also reached on the offline path, so a later appearance does not retry and
                    // loading then depends on refresh or a date change.
                    isLoading =
                    false;
                    isLoaded =
                    true;
                }
            }
            catch {
                // An exception clears both flags so the next appearance tries the whole load
                // again.
                isLoaded =
                false;
                isLoading =
                false;
            }
        }

        private
        void
        ToolbarItemFilter_Clicked( object sender,
                                   EventArgs e ) {
            FrameFilter.IsVisible = !FrameFilter.IsVisible;
        }

        private
        async
        void
        ToolbarItemRefresh_Clicked( object sender,
                                    EventArgs e ) {
            // Reloads with the current picker dates and leaves the busy indicator as it is.
            await GetData( );
        }

        private
        async
        Task<bool>
        GetData( ) {
            try {
                // Reading Date.Value throws if a picker has no date; the catch then stops the
                // indicator and returns false.
                DateTime start =
                  new DateTime( DatePickerStart.Date.Value.Year,
                              DatePickerStart.Date.Value.Month,
                              DatePickerStart.Date.Value.Day,
                              0,
                              0,
                              0 );
                DateTime end =
                new DateTime( DatePickerEnd.Date.Value.Year,
                              DatePickerEnd.Date.Value.Month,
                              DatePickerEnd.Date.Value.Day,
                              23,
                              59,
                              59 );
                // A single day always passes, because its end at 23:59:59 falls after its start at
                // midnight.
                if ( end.CompareTo( start ) == 1 ) {
                    // Days counts whole days only. From 1 March to 15 April the span is 45 days
                    // 23:59:59, giving 45, which is accepted. Ending on 16 April gives 46, which
                    // is rejected.
                    if ( end.Subtract( start ).Days <= 45 ) {
                        // The chart plots each returned item's Description on the X axis and its
                        // Quantity on the Y axis.
                        ColumnSeries1.ItemsSource = await ViewModels.AppointmentDayViewModel.GetData( start,
                                                                                                      end );
                        ColumnSeries1.Label = AppResources.Total;
                        ColumnSeries1.XBindingPath = "Description";
                        ColumnSeries1.YBindingPath = "Quantity";
                        ColumnSeries1.EnableTooltip = true;
                    }
                    else {
                        BusyIndicator1.IsRunning = false;
                        await DisplayAlert( AppResources.AppName,
                                            AppResources.PeriodNotGreater.Replace( "@d", "45" ),
                                            AppResources.OK );
                    }
                }
                else {
                    BusyIndicator1.IsRunning = false;
                    await DisplayAlert( AppResources.AppName,
                                        AppResources.PeriodEndLess,
                                        AppResources.OK );
                }

                // Returns true even when the range was rejected; false means only that an
                // exception occurred.
                return
                true;
            }
            catch {
                BusyIndicator1.IsRunning = false;
                return
                false;
            }
        }

        private
        async
        void
        DatePickerStart_DateSelected( object sender,
                                      DateChangedEventArgs e ) {
            // Ignored until the first load completes and when the date did not actually change.
            if ( isLoaded
                && e.NewDate != e.OldDate ) {
                BusyIndicator1.IsRunning = true;
                await GetData( );
                BusyIndicator1.IsRunning = false;
            }
        }

        private
        async
        void
        DatePickerEnd_DateSelected( object sender,
                                    DateChangedEventArgs e ) {
            if ( isLoaded
                && e.NewDate != e.OldDate ) {
                BusyIndicator1.IsRunning = true;
                await GetData( );
                BusyIndicator1.IsRunning = false;
            }
        }
    }
}
