using System.Globalization;

namespace Dorrimex.Maui.Converters
{
    public class CurrencyFormatConverter : IValueConverter
    {
        /// <summary>
        /// Amount in the current culture's currency; empty when there is none.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? string.Empty : string.Format("{0:C}", value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
