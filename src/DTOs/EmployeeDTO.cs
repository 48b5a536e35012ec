/*
 * Data holder that pairs an employee's name and string id with two display brushes.
 */
namespace Dorrimex.Maui.DTOs
{
    public class EmployeeDTO
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public Brush BackgroundColor { set; get; }
        public Brush ForegroundColor { set; get; }
    }
}
