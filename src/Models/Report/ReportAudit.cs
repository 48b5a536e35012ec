/*
 * Report row for an audit entry, holding user, entity, event and date as strings.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportAudit
    {
        public string? User { get; set; }
        public string? Entity { get; set; }
        public string? Event { get; set; }
        public string? Date { get; set; }
    }
}
