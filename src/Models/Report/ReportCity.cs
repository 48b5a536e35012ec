/*
 * Report row holding only the name of a city, which may be null.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportCity
    {
        public string? Name { get; set; }
    }

}
