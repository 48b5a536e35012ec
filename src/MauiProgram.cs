/*
 * Builds the MAUI app at startup, registering the App class, the community toolkit, Syncfusion
 * core controls, the barcode reader and two Open Sans fonts.
 */
using CommunityToolkit.Maui;
using Syncfusion.Maui.Core.Hosting;
using ZXing.Net.Maui.Controls;

namespace Dorrimex.Maui
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder();
            builder.UseMauiApp<App>().UseMauiCommunityToolkit()
                .ConfigureSyncfusionCore()
                .UseBarcodeReader()
                .ConfigureFonts(fonts =>
                {
                    // The second argument is the alias that styles use to refer to the font.
                    fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                    fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
                    
                });

            return builder.Build();
        }
    }
}
