using System.Globalization;

namespace Dorrimex.Maui
{
    public static class Localize
    {
        /// <summary>
        /// The device's UI culture; en-US (AppResources.CultureApp) when it has none.
        /// </summary>
        public static CultureInfo GetCurrentCultureInfo()
        {
            CultureInfo ci = CultureInfo.CurrentUICulture;
            return string.IsNullOrEmpty(ci.Name) ? new CultureInfo(Resources.Strings.AppResources.CultureApp) : ci;
        }
    }
}
