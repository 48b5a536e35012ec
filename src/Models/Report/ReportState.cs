/*
 * Report row holding only the name of a state, which may be null.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportState
    {
        public string? Name { get; set; }
    }

}
