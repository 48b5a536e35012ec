/*
 * Holds an optional floating-point value and an optional integer type code.
 */
namespace Dorrimex.Maui.DTOs
{
    public class SpecialDTO
    {
        public Double? Value { get; set; }
        public Int32? Type { get; set; }
    }
}
