/*
 * Tests the menu services on their own. MenuService keeps added items in order and drops a removed
 * one. MenuXmlService writes items to its file under a temporary data folder and reads them back.
 */
using Einkaufsliste.Models;
using Einkaufsliste.Services;
using Xunit;

namespace Einkaufsliste.Tests;

public class MenuTests
{
    [Fact]
    public void MenuService_AddsItems_AndRemovesOne()
    {
        var menu = new MenuService();
        var home = new Microsoft.Maui.Controls.MenuItem { Text = "Home" };
        var list = new Microsoft.Maui.Controls.MenuItem { Text = "Liste" };

        menu.AddMenuItem(home);
        menu.AddMenuItem(list);
        menu.RemoveMenuItem(home);

        // Once Home is removed only Liste is left, so the items equal a one-element array.
        Assert.Equal(new[] { list }, menu.MenuItems);
    }

    [Fact]
    public void MenuXmlService_SavesToMenuDataPath_AndLoadsItBack_AndWithoutAFileHasNoItems()
    {
        // LocalApplicationData follows XDG_DATA_HOME here: a fresh folder, never the real one.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("einkaufsliste").FullName);
        var store = new MenuXmlService();

        // Before any save there is no file, and the ?? new() lets this pass whether Items comes
        // back null or empty.
        Assert.Empty(store.LoadMenuItemsFromFile().Items ?? new());

        store.SaveMenuItemsToFile(new MenuItemsCollection
        {
            Items = new() { new Models.MenuItem { Title = "Home", Icon = "home.png" }, new Models.MenuItem { Title = "Liste", Icon = "list.png" } }
        });

        Assert.True(File.Exists(Paths.MenuDataPath));
        Assert.Equal(new[] { ("Home", "home.png"), ("Liste", "list.png") },
            store.LoadMenuItemsFromFile().Items.Select(i => (i.Title, i.Icon)));
    }
}
