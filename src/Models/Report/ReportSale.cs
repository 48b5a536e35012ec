/*
 * Plain text holder for one sale row. The total and date are strings, formatted before assignment.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportSale
    {
        public string? Status { get; set; }
        public string? Customer { get; set; }
        public string? Total { get; set; }
        public string? Date { get; set; }
    }
}
