/*
 * Formats a bound DateTimeOffset or DateTime as a short date in the thread's current culture. Null
 * or any other type gives an empty string.
 */
using System.Globalization;

namespace Dorrimex.Maui.Converters
{
    public class DateFormatConverter : IValueConverter
    {
        /// <summary>
        /// Local short date; empty when there is none.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A DateTimeOffset is shifted to device time first, so 23:30 +00:00 viewed at UTC+1
            // shows the following day. A DateTime is printed as it stands.
            return value switch
            {
                DateTimeOffset d => d.LocalDateTime.ToString("d"),
                DateTime d => d.ToString("d"),
                _ => string.Empty
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
