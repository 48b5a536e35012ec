/*
 * Formats a bound DateTimeOffset or DateTime as short date plus short time in the thread's current
 * culture. Null or any other type gives an empty string.
 */
using System.Globalization;

namespace Dorrimex.Maui.Converters
{
    public class DateTimeFormatConverter : IValueConverter
    {
        /// <summary>
        /// Local date and time, short form; empty when there is none.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The DateTimeOffset arm converts to device time, so 18:00 +00:00 reads as 20:00 at
            // UTC+2. A DateTime is printed with no zone change.
            return value switch
            {
                DateTimeOffset d => d.LocalDateTime.ToString("g"),
                DateTime d => d.ToString("g"),
                _ => string.Empty
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
