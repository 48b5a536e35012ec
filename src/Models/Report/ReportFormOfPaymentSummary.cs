/*
 * Summary row per form of payment; total, quantity and average are preformatted strings rather
 * than numbers.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportFormOfPaymentSummary
    {
        public string? FormOfPayment { get; set; }
        public string? Total { get; set; }
        public string? Quantity { get; set; }
        public string? Average { get; set; }
    }

}
