/*
 * Report row for a cash movement, holding type, value and date as strings.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportCashFlow
    {
        public string? Type { get; set; }
        public string? Value { get; set; }
        public string? Date { get; set; }
    }

}
