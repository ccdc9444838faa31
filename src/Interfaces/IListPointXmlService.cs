using System.Collections.ObjectModel;
using Einkaufsliste.Models;

namespace Einkaufsliste.Interfaces;

public interface IListPointXmlService
{
    /// <summary>
    /// Load methods return a new collection; the caller copies the items into its own Items.
    /// </summary>
    Task<ObservableCollection<ListPoint>> LoadAllListPointsAsync();
    Task AddListPointsAsync(ObservableCollection<ListPoint> listPoints);
    void AddListPoints(ObservableCollection<ListPoint> listPoints);
    ObservableCollection<ListPoint> LoadAllListPoints();
}
