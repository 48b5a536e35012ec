/*
 * Holds optional start, end, break-start and break-end times, any of which may be unset.
 */
namespace Dorrimex.Maui.DTOs
{
    public class WorkingHourDTO
    {
        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }
        public DateTime? BreakStart { get; set; }
        public DateTime? BreakEnd { get; set; }
    }
}
