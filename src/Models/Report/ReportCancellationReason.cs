/*
 * Report row holding only the name of a cancellation reason, which may be null.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportCancellationReason
    {
        public string? Name { get; set; }
    }

}
