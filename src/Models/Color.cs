/*
 * Plain data holder pairing an integer code with an optional name and hex string.
 */
namespace Dorrimex.Maui.Models
{
    public class Color
    {
        public int Code { get; set; }
        public string? Name { get; set; }
        public string? Hex { get; set; }
    }

}
