/*
 * Plain holder for one expense row. The due date and value are strings, so date and currency
 * formatting happen before they are set.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportExpense
    {
        public string? Status { get; set; }
        public string? Category { get; set; }
        public string? Description { get; set; }
        public string? DueDate { get; set; }
        public string? Value { get; set; }
        public string? Supplier { get; set; }
    }
}
