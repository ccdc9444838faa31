/*
 * Serializes as a Menu root with unwrapped MenuItem child elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Einkaufsliste.Models;

[XmlRoot("Menu")]
public class MenuItemsCollection
{
    [XmlElement("MenuItem")]
    public List<MenuItem> Items { get; set; }
}
