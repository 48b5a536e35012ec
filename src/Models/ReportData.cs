/*
 * General report row mixing text fields with nullable numeric, date and identifier fields, unlike
 * the all-string report rows; any field may be null when left unset.
 */
namespace Dorrimex.Maui.Models
{
    public class ReportData
    {
        public string? Status { get; set; }
        public string? Type { get; set; }
        public string? Description { get; set; }
        public string? Description1 { get; set; }
        public double? Quantity { get; set; }
        public double? Sum { get; set; }
        public double? Average { get; set; }
        public double? Total { get; set; }
        public DateTime? Date { get; set; }
        public Guid? Oid { get; set; }
    }

}
