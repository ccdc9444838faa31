/*
 * Defines loading and saving a whole ListPoint collection to storage, with each operation offered
 * in both a synchronous and an asynchronous form.
 */
using System.Collections.ObjectModel;
using Einkaufsliste.Models;

namespace Einkaufsliste.Interfaces;

public interface IListPointXmlService
{
    Task<ObservableCollection<ListPoint>> LoadAllListPointsAsync();
    Task SaveListPointsAsync(ObservableCollection<ListPoint> listPoints);
    void SaveListPoints(ObservableCollection<ListPoint> listPoints);
    ObservableCollection<ListPoint> LoadAllListPoints();
}
