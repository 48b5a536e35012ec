/*
 * Report row holding only the name of a product, which may be null.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportProduct
    {
        public string? Name { get; set; }
    }

}
