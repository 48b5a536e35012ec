/*
 * Report row holding only the name of a discount, which may be null.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportDiscount
    {
        public string? Name { get; set; }
    }

}
