/*
 * Report row holding only the name of a service, which may be null.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportService
    {
        public string? Name { get; set; }
    }

}
