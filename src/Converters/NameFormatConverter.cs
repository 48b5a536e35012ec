using System.Globalization;

namespace Dorrimex.Maui.Converters
{
    public class NameFormatConverter : IValueConverter
    {
        /// <summary>
        /// Initials for the avatar circle: the first letters of the first and last words, upper case.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string[] words = value?.ToString()?.Split(' ', StringSplitOptions.RemoveEmptyEntries) ?? [];
            if (words.Length == 0)
            {
                return string.Empty;
            }
            return (words.Length == 1 ? words[0][..1] : $"{words[0][0]}{words[^1][0]}").ToUpper();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
