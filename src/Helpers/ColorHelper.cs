namespace Dorrimex.Maui.Helpers
{
    /// <summary>
    /// Avatar colours: each call takes the next colour of the JsonFileService palette, round-robin;
    /// ResetColor starts a reloaded list at the first colour again.
    /// </summary>
    public static class ColorHelper
    {
        private static int index;

        public static Color GetColor()
        {
            List<string> colors = JsonFileService.GetColors();
            return Color.FromArgb(colors[index++ % colors.Count]);
        }

        public static void ResetColor()
        {
            index = 0;
        }
    }
}
