// Stands in for ZXing.Net.Maui: UseBarcodeReader and CameraBarcodeReaderView; the device stand-in is the camera and calls Detect.
namespace ZXing.Net.Maui
{
    public class BarcodeResult(string value)
    {
        public string Value { get; } = value;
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
        public bool IsDetecting { get; set; } = true;
        public event EventHandler<BarcodeDetectionEventArgs>? BarcodesDetected;

        /// <summary>The camera sees a code: raises BarcodesDetected with it while detecting.</summary>
        public void Detect(string value)
        {
            if (IsDetecting) BarcodesDetected?.Invoke(this, new([new BarcodeResult(value)]));
        }
    }
}
