using System.Collections.Generic;
using Einkaufsliste.Models;
using Einkaufsliste.Services;
using MenuItem = Microsoft.Maui.Controls.MenuItem;

namespace Einkaufsliste.Services;

public class MenuService
{
    /// <summary>
    /// Not set by the constructor, so it stays null until assigned.
    /// </summary>
    public List<MenuItem> MenuItems { get; set; }
    private MenuXmlService _menuXmlService;
    
    public MenuService()
    {
        _menuXmlService = new MenuXmlService();
    }

    public void AddMenuItem(MenuItem item)
    {
    }

    public void RemoveMenuItem(MenuItem item)
    {
        // Throws NullReferenceException while MenuItems is still null.
        MenuItems.Remove(item);
    }
}
