using System.Collections.ObjectModel;
using System.Xml.Linq;
using Einkaufsliste.Interfaces;
using Einkaufsliste.Models;

namespace Einkaufsliste.Services
{
    internal class ListPointXmlService : XmlService, IListPointXmlService
    {
        /// <summary>
        /// Base name handed to XmlService; how it maps to a path is decided there.
        /// </summary>
        private const string _fileName = "EinkaufsListe";

        /// <summary>
        /// Loads the list points from the file <see cref="_fileName"/>.
        /// </summary>
        /// <returns>The <see cref="ObservableCollection{ListPoint}"/> of the <see cref="ListPoint"/> from the file.</returns>
        public async Task<ObservableCollection<ListPoint>> LoadAllListPointsAsync()
        {
            // A null document or root yields an empty collection rather than an error.
            var doc = await LoadXmlAsync(_fileName);
            
            var listPoints = new ObservableCollection<ListPoint>();
            var root = doc?.Root;

            if (root != null)
            {
                // Only direct ListPoint children of the root are read, matching the layout
                // SaveListPointsAsync writes.
                foreach (var item in root.Elements("ListPoint"))
                {
                    // A missing Name element leaves Name null.
                    var name = item.Element("Name")?.Value;
                    // A missing Count element reads as 0, but a present non-numeric value makes
                    // int.Parse throw and aborts the whole load.
                    var count = int.Parse(item.Element("Count")?.Value ?? "0");
                    
                    listPoints.Add(new ListPoint
                    {
                        Name = name,
                        Count = count
                    });
                }
            }
            
            return listPoints;
        }

        /// <summary>
        /// Saves <paramref name="listPoints"/> to the file <see cref="_fileName"/>.
        /// </summary>
        /// <param name="listPoints">The list points to save.</param>
        public async Task SaveListPointsAsync(ObservableCollection<ListPoint> listPoints)
        {
            // The file is rebuilt from the full collection each time, so whatever was stored
            // before is replaced.
            var doc = new XDocument();
            var root = new XElement("ListPoints");

            foreach (var listPoint in listPoints)
            {
                var item = new XElement("ListPoint",
                    new XElement("Name", listPoint.Name),
                    new XElement("Count", listPoint.Count.ToString())
                );
                
                root.Add(item);
            }
            
            doc.Add(root);
            
            await SaveXmlAsync(doc, _fileName);
        }
        
        /// <summary>
        /// Saves <paramref name="listPoints"/> to the file <see cref="_fileName"/>.
        /// </summary>
        /// <param name="listPoints">The list points to save.</param>
        public void SaveListPoints(ObservableCollection<ListPoint> listPoints)
        {
            // Synchronous twin of SaveListPointsAsync; both must keep the same element names or the
            // loaders stop finding items.
            var doc = new XDocument();
            var root = new XElement("ListPoints");

            foreach (var listPoint in listPoints)
            {
                var item = new XElement("ListPoint",
                    new XElement("Name", listPoint.Name),
                    new XElement("Count", listPoint.Count.ToString())
                );
                
                root.Add(item);
            }
            
            doc.Add(root);
            
            SaveXml(doc, _fileName);
        }

        /// <summary>
        /// Loads the list points from the file <see cref="_fileName"/>.
        /// </summary>
        /// <returns>The <see cref="ObservableCollection{ListPoint}"/> of the <see cref="ListPoint"/> from the file.</returns>
        public ObservableCollection<ListPoint> LoadAllListPoints()
        {
            // Synchronous twin of LoadAllListPointsAsync with the same parsing rules, including
            // the throw on a non-numeric Count.
            var doc = LoadXml(_fileName);
            
            var listPoints = new ObservableCollection<ListPoint>();
            var root = doc?.Root;

            if (root != null)
            {
                foreach (var item in root.Elements("ListPoint"))
                {
                    var name = item.Element("Name")?.Value;
                    var count = int.Parse(item.Element("Count")?.Value ?? "0");
                    
                    listPoints.Add(new ListPoint
                    {
                        Name = name,
                        Count = count
                    });
                }
            }
            
            return listPoints;
        }
    }
}
