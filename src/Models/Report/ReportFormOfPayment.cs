/*
 * Report row holding only the name of a form of payment, which may be null.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportFormOfPayment
    {
        public string? Name { get; set; }
    }

}
