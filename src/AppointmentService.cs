/*
 * Picks the brush used to paint an appointment from a shared color-source setting. By default it
 * uses the appointment's status color. It uses the service's or staff member's color when the
 * setting asks for it and that color is present. A null appointment yields black, and so does any
 * exception, including one from a missing status navigation.
 */
using NorroLor;

namespace Dorrimex.Maui
{
    public class AppointmentService
    {
        /// <summary>
        /// Only GetColor in this class reads this. When it is null, every appointment falls back to
        /// its status color.
        /// </summary>
        public static AppointmentColorSource? AppointmentColorSource { get; set; }
        public static SolidColorBrush GetColor(Appointment? appointment)
        {
            try
            {
                if (appointment is not null)
                {
                    if (AppointmentColorSource is not null)
                    {
                        // Code 0, or any code not listed, uses the status color; code 1 prefers
                        // the service color and code 2 the staff color.
                        switch (AppointmentColorSource.Code)
                        {
                            case 0:
                                return new SolidColorBrush() { Color = Color.FromArgb(appointment.AppointmentStatusNavigation.Color) };
                            case 1:
                                if (appointment.ServiceNavigation is not null)
                                {
                                    // An empty service color falls back to the status color, as a
                                    // missing service does. A stored value such as FF8800 gets a
                                    // prefix and becomes #FF8800, while status colors are passed
                                    // to FromArgb as stored.
                                    if (string.IsNullOrEmpty(appointment.ServiceNavigation.Color))
                                    {
                                        return new SolidColorBrush() { Color = Color.FromArgb(appointment.AppointmentStatusNavigation.Color) };
                                    }
                                    return new SolidColorBrush() { Color = Color.FromArgb("#" + appointment.ServiceNavigation.Color) };
                                }
                                return new SolidColorBrush() { Color = Color.FromArgb(appointment.AppointmentStatusNavigation.Color) };
                            case 2:
                                if (appointment.StaffNavigation is not null)
                                {
                                    // Staff colors follow the same rule as service colors: empty
                                    // or missing means the status color, otherwise a "#" is
                                    // prepended.
                                    if (string.IsNullOrEmpty(appointment.StaffNavigation.Color))
                                    {
                                        return new SolidColorBrush() { Color = Color.FromArgb(appointment.AppointmentStatusNavigation.Color) };
                                    }
                                    return new SolidColorBrush() { Color = Color.FromArgb("#" + appointment.StaffNavigation.Color) };
                                }
                                return new SolidColorBrush() { Color = Color.FromArgb(appointment.AppointmentStatusNavigation.Color) };
                            default:
                                return new SolidColorBrush() { Color = Color.FromArgb(appointment.AppointmentStatusNavigation.Color) };
                        }
                    }
                    return new SolidColorBrush() { Color = Color.FromArgb(appointment.AppointmentStatusNavigation.Color) };
                }
                return new SolidColorBrush() { Color = Color.FromArgb("#000000") };
            }
            catch (Exception)
            {
                return new SolidColorBrush() { Color = Color.FromArgb("#000000") };
            }
        }
    }
}
