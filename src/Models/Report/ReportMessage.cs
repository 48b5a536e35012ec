/*
 * Report row for a message, holding status, type and date as strings.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportMessage
    {
        public string? Status { get; set; }
        public string? Type { get; set; }
        public string? Date { get; set; }
    }

}
