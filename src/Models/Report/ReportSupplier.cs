/*
 * Plain text holder for one supplier row, in which every field is a nullable string.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportSupplier
    {
        public string? Name { get; set; }
        public string? Email { get; set; }
        public string? Mobile { get; set; }
        public string? Phone { get; set; }
    }
}
