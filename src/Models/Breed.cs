/*
 * Plain data holder pairing an integer code with an optional name and link.
 */
namespace Dorrimex.Maui.Models
{
    public class Breed
    {
        public int Code { get; set; }
        public string? Name { get; set; }
        public string? Link { get; set; }
    }

}
