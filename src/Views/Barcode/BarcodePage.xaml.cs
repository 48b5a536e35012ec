/*
 * Popup that scans with the camera and closes with the text of the first detected barcode.
 * Detection is switched off first so later frames cannot close it twice, and Close is dispatched
 * to the UI thread.
 */
using CommunityToolkit.Maui.Views;
using Dorrimex.Maui.Models;
using ZXing.Net.Maui;

namespace Dorrimex.Maui.Views.Barcode;

public partial class BarcodePage : Popup
{
    public BarcodePage(PopupSizeConstants popupSizeConstants)
    {
        InitializeComponent();

        Size = popupSizeConstants.Medium;
    }

    private void CameraBarcodeReaderView1_BarcodesDetected(object sender, BarcodeDetectionEventArgs e)
    {
        BarcodeResult result = e.Results.FirstOrDefault();

        if (result != null)
        {
            CameraBarcodeReaderView1.IsDetecting = false;

            Dispatcher.Dispatch(() => Close(result.Value));
        }
    }
}
