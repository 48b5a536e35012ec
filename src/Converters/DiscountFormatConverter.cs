using System.Globalization;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.Converters
{
    public class DiscountFormatConverter : IValueConverter
    {
        /// <summary>
        /// Discount amount shown next to the total; empty when there is none.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is double discount && discount != 0 ? $"- {AppResources.Discount} {discount:C}" : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
