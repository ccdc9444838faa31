/*
 * Defines operations on one observable Items collection: adding, adjusting counts, removing,
 * clearing, and refilling it from storage, either synchronously or asynchronously.
 */
using System.Collections.ObjectModel;
using Einkaufsliste.Models;

namespace Einkaufsliste.Interfaces;

public interface IListPointService
{
    ObservableCollection<ListPoint> Items { get; }
    void AddListPoint(string itemName, int itemCount, bool validParse);
    void SubtractOne(ListPoint listPoint);
    void AddOne(ListPoint listPoint);
    void RemoveOne(ListPoint listPoint);
    Task RefreshItemsAsync();
    void DeleteAll();
    void RefreshItemsByStart();
}
