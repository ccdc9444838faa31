using System;
using System.Xml.Serialization;

namespace Einkaufsliste.Models;

public class MenuItem
{
    public string Title { get; set; }
    public string Icon { get; set; }
    /// <summary>
    /// Left out of the XML: XmlSerializer cannot serialize a delegate property.
    /// </summary>
    [XmlIgnore]
    public Action Command { get; set; }
}
