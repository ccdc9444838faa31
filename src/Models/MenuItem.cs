using System;

namespace Einkaufsliste.Models;

public class MenuItem
{
    public string Title { get; set; }
    public string Icon { get; set; }
    /// <summary>
    /// XmlSerializer cannot serialize a delegate property.
    /// </summary>
    public Action Command { get; set; }
}
