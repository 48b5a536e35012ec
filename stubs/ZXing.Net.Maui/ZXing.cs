// Stands in for ZXing.Net.Maui: UseBarcodeReader and CameraBarcodeReaderView; the device stand-in is the camera and calls Detect.
namespace ZXing.Net.Maui
{
    [Flags]
    public enum BarcodeFormat { None = 0, Ean8 = 1, Ean13 = 2, Code128 = 4, QrCode = 8, UpcA = 16 }

    public class BarcodeReaderOptions
    {
        public BarcodeFormat Formats { get; set; }
        public bool AutoRotate { get; set; }
        public bool Multiple { get; set; }
        public bool TryHarder { get; set; }
    }

    public class BarcodeResult(string value, BarcodeFormat format)
    {
        public string Value { get; } = value;
        public BarcodeFormat Format { get; } = format;
    }

    public class BarcodeDetectionEventArgs(BarcodeResult[] results) : EventArgs
    {
        public BarcodeResult[] Results { get; } = results;
    }
}

namespace ZXing.Net.Maui.Controls
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseBarcodeReader(this MauiAppBuilder builder) => builder;
    }

    public class CameraBarcodeReaderView : View
    {
        public BarcodeReaderOptions Options { get; set; } = new();
        public bool IsDetecting { get; set; } = true;
        public event EventHandler<BarcodeDetectionEventArgs>? BarcodesDetected;

        /// <summary>The camera sees a code: raises BarcodesDetected with it while detecting.</summary>
        public void Detect(string value, BarcodeFormat format = BarcodeFormat.QrCode)
        {
            if (IsDetecting) BarcodesDetected?.Invoke(this, new([new BarcodeResult(value, format)]));
        }
    }
}
