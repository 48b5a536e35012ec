/*
 * Report row for an appointment, holding status, people and start and end times as optional
 * strings.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportAppointment
    {
        public string? Status { get; set; }
        public string? Customer { get; set; }
        public string? Staff { get; set; }
        public string? Start { get; set; }
        public string? End { get; set; }
    }

}
