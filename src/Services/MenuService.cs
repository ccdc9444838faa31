/*
 * Holds MAUI Controls menu items, which the alias selects over the serializable model MenuItem;
 * adding and removing only change this in-memory list.
 */
using System.Collections.Generic;
using MenuItem = Microsoft.Maui.Controls.MenuItem;

namespace Einkaufsliste.Services;

public class MenuService
{
    public List<MenuItem> MenuItems { get; set; } = new();
    private MenuXmlService _menuXmlService;
    
    public MenuService()
    {
        _menuXmlService = new MenuXmlService();
    }

    public void AddMenuItem(MenuItem item)
    {
        MenuItems.Add(item);
    }

    public void RemoveMenuItem(MenuItem item)
    {
        MenuItems.Remove(item);
    }
}
