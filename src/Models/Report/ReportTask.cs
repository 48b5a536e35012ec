/*
 * Plain text holder for one task row. Priority, date and deadline are strings, so any ordering on
 * them compares text, not dates.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportTask
    {
        public string? Status { get; set; }
        public string? User { get; set; }
        public string? Description { get; set; }
        public string? Priority { get; set; }
        public string? Date { get; set; }
        public string? Deadline { get; set; }
    }
}
