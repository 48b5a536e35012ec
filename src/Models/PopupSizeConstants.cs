/*
 * Builds a set of popup sizes once in the constructor and exposes them as read-only values. Tiny
 * and Small are fixed squares of 100 and 300 units per side, while Medium and Large come from the
 * main display.
 */
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;

namespace Dorrimex.Maui.Models
{
    public class PopupSizeConstants
    {
        public Size Tiny { get; }
        public Size Small { get; }
        public Size Medium { get; }
        public Size Large { get; }

        public PopupSizeConstants(IDeviceDisplay deviceDisplay)
        {
            Tiny = new(100, 100);
            Small = new(300, 300);
            // Dividing pixel width and height by density gives device-independent units, e.g.
            // 1080x2400 pixels at density 3 yields 360x800; Medium and Large get identical values,
            // read only once at construction.
            Medium = new(1 * (deviceDisplay.MainDisplayInfo.Width / deviceDisplay.MainDisplayInfo.Density), 1 * (deviceDisplay.MainDisplayInfo.Height / deviceDisplay.MainDisplayInfo.Density));
            Large = new(1 * (deviceDisplay.MainDisplayInfo.Width / deviceDisplay.MainDisplayInfo.Density), 1 * (deviceDisplay.MainDisplayInfo.Height / deviceDisplay.MainDisplayInfo.Density));
        }
    }
}
