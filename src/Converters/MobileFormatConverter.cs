using System.Globalization;
using Dorrimex.Maui.Resources.Strings;

namespace Dorrimex.Maui.Converters
{
    public class MobileFormatConverter : IValueConverter
    {
        /// <summary>
        /// The mobile number, or a note that it is not set.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrWhiteSpace(value as string) ? AppResources.MobileNotSet : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
