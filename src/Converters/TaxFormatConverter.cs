using System.Globalization;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.Converters
{
    public class TaxFormatConverter : IValueConverter
    {
        /// <summary>
        /// Tax amount shown next to the price; empty when there is none.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is double tax && tax != 0 ? $"+ {AppResources.Tax} {tax:C}" : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
