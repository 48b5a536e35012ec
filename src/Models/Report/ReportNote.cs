/*
 * Report row for a note, holding user, message text and date as strings.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportNote
    {
        public string? User { get; set; }
        public string? Message { get; set; }
        public string? Date { get; set; }
    }

}
