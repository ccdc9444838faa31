/*
 * Writes and reads a MenuItemsCollection as XML at Paths.MenuDataPath using XmlSerializer, and
 * each save overwrites the whole file.
 */
using System.Xml.Serialization;
using Einkaufsliste.Models;

namespace Einkaufsliste.Services;

public class MenuXmlService
{
    public void SaveMenuItemsToFile(MenuItemsCollection menuItems)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(MenuItemsCollection));
        using (StreamWriter writer = new StreamWriter(Paths.MenuDataPath))
        {
            serializer.Serialize(writer, menuItems);
        }
    }
        
    public MenuItemsCollection LoadMenuItemsFromFile()
    {
        // A missing file yields an empty collection whose Items is null, not an empty list.
        if (!File.Exists(Paths.MenuDataPath))
            return new MenuItemsCollection();

        XmlSerializer serializer = new XmlSerializer(typeof(MenuItemsCollection));
        using (StreamReader reader = new StreamReader(Paths.MenuDataPath))
        {
            return (MenuItemsCollection)serializer.Deserialize(reader);
        }
    }
}
