/*
 * Report row pairing a pet name with its customer's name, both optional strings.
 */
namespace Dorrimex.Maui.Models.Report
{
    public class ReportPet
    {
        public string? Name { get; set; }
        public string? Customer { get; set; }
    }

}
