/*
 * Plain holder for one customer row as text. It has no logic, so values arrive already formatted.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportCustomer
    {
        public string? Name { get; set; }
        public string? Email { get; set; }
        public string? Mobile { get; set; }
        public string? Phone { get; set; }
    }
}
