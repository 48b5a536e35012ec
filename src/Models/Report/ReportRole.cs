/*
 * Report row holding only the name of a role, which may be null.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportRole
    {
        public string? Name { get; set; }
    }

}
