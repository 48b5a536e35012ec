/*
 * Value converter whose forward direction ignores its input and returns whatever
 * Helpers.ColorHelper.GetColor gives. The backward direction hands back the incoming value itself,
 * whether or not it is a Color.
 */
using Microsoft.Maui.Controls;
using System.Globalization;

namespace Dorrimex.Maui.Converters
{
    public class ColorFormatConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return Helpers.ColorHelper.GetColor();
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            Microsoft.Maui.Graphics.Color backgroundColor = value as Microsoft.Maui.Graphics.Color;

            if (null == backgroundColor)
            {
                return value;
            }

            return backgroundColor;
        }
    }

}
