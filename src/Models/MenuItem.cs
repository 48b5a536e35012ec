namespace Dorrimex.Maui.Models;
/// <summary>
/// One entry of the Settings and Reports menus.
/// </summary>
public class MenuItem
{
    public MenuItemType Id { get; set; }
    public string Title { get; set; }
    public string Icon { get; set; }
}
