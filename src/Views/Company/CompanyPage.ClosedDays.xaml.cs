/*
 * Keeps each weekday's opening-hours inputs in step with that day's "closed" checkbox, using seven
 * handlers that follow one pattern and touch only that day's controls. Checking a box disables the
 * day's panel and sets both its start and end pickers to zero. Clearing it re-enables the panel
 * but leaves the zeroed times in place. Nothing is stored apart from the controls, so the pickers
 * hold the only record of the hours.
 */
using Syncfusion.Maui.Core;
using Syncfusion.Maui.TabView;

namespace Dorrimex.Maui.Views.Company;

public partial class CompanyPage : ContentPage
{
    #region Interactions

    #region CheckBox
    /// <summary>
    /// Runs on each state change of the Sunday box. Because the test is == true, any state other
    /// than true falls to the else branch.
    /// </summary>
    private void CheckBoxCloseSunday_StateChanged(object? sender, Syncfusion.Maui.Buttons.StateChangedEventArgs e)
    {
        if (CheckBoxCloseSunday.IsChecked == true)
        {
            StackPanelSunday.IsEnabled = false;

            // Start and end both become 00:00, so a closed day shows an empty span instead of the
            // hours it had before.
            TimePickerStartSunday.Time = new TimeSpan(0, 0, 0);
            TimePickerEndSunday.Time = new TimeSpan(0, 0, 0);
        }
        else
        {
            // Re-enabling only allows editing again. The earlier times are not restored and stay
            // at 00:00 until the user changes them.
            StackPanelSunday.IsEnabled = true;
        }
    }

    private void CheckBoxCloseMonday_StateChanged(object? sender, Syncfusion.Maui.Buttons.StateChangedEventArgs e)
    {
        if (CheckBoxCloseMonday.IsChecked == true)
        {
            StackPanelMonday.IsEnabled = false;

            TimePickerStartMonday.Time = new TimeSpan(0, 0, 0);
            TimePickerEndMonday.Time = new TimeSpan(0, 0, 0);
        }
        else
        {
            StackPanelMonday.IsEnabled = true;
        }
    }

    /// <summary>
    /// Same pattern as Sunday, applied to the Tuesday controls.
    /// </summary>
    private void CheckBoxCloseTuesday_StateChanged(object? sender, Syncfusion.Maui.Buttons.StateChangedEventArgs e)
    {
        if (CheckBoxCloseTuesday.IsChecked == true)
        {
            StackPanelTuesday.IsEnabled = false;

            TimePickerStartTuesday.Time = new TimeSpan(0, 0, 0);
            TimePickerEndTuesday.Time = new TimeSpan(0, 0, 0);
        }
        else
        {
            StackPanelTuesday.IsEnabled = true;
        }
    }

    private void CheckBoxCloseWednesday_StateChanged(object? sender, Syncfusion.Maui.Buttons.StateChangedEventArgs e)
    {
        if (CheckBoxCloseWednesday.IsChecked == true)
        {
            StackPanelWednesday.IsEnabled = false;

            TimePickerStartWednesday.Time = new TimeSpan(0, 0, 0);
            TimePickerEndWednesday.Time = new TimeSpan(0, 0, 0);
        }
        else
        {
            StackPanelWednesday.IsEnabled = true;
        }
    }

    private void CheckBoxCloseThursday_StateChanged(object? sender, Syncfusion.Maui.Buttons.StateChangedEventArgs e)
    {
        if (CheckBoxCloseThursday.IsChecked == true)
        {
            StackPanelThursday.IsEnabled = false;

            TimePickerStartThursday.Time = new TimeSpan(0, 0, 0);
            TimePickerEndThursday.Time = new TimeSpan(0, 0, 0);
        }
        else
        {
            StackPanelThursday.IsEnabled = true;
        }
    }

    private void CheckBoxCloseFriday_StateChanged(object? sender, Syncfusion.Maui.Buttons.StateChangedEventArgs e)
    {
        if (CheckBoxCloseFriday.IsChecked == true)
        {
            StackPanelFriday.IsEnabled = false;

            TimePickerStartFriday.Time = new TimeSpan(0, 0, 0);
            TimePickerEndFriday.Time = new TimeSpan(0, 0, 0);
        }
        else
        {
            StackPanelFriday.IsEnabled = true;
        }
    }

    /// <summary>
    /// Same pattern for Saturday: it reads CheckBoxCloseSaturday and resets the Saturday pickers.
    /// </summary>
    private void CheckBoxClosesSaturday_StateChanged(object? sender, Syncfusion.Maui.Buttons.StateChangedEventArgs e)
    {
        if (CheckBoxCloseSaturday.IsChecked == true)
        {
            StackPanelSaturday.IsEnabled = false;

            // As on every other day, a closed Saturday is represented by two zero times.
            TimePickerStartSaturday.Time = new TimeSpan(0, 0, 0);
            TimePickerEndSaturday.Time = new TimeSpan(0, 0, 0);
        }
        else
        {
            StackPanelSaturday.IsEnabled = true;
        }
    }
    #endregion

    #endregion
}
