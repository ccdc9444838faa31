/*
 * Keeps the list in memory as an ObservableCollection and applies edits to it directly. Storage is
 * only read here, through the injected XML service: the asynchronous refresh clears the list and
 * then reloads it, while the startup load appends without clearing.
 */
using System.Collections.ObjectModel;
using Einkaufsliste.Interfaces;
using Einkaufsliste.Models;

namespace Einkaufsliste.Services
{
    public class ListPointService : IListPointService
    {
        private readonly IListPointXmlService _listPointXmlService;

        public ObservableCollection<ListPoint> Items { get; } = new();

        public ListPointService(IListPointXmlService listPointXmlService)
        {
            _listPointXmlService = listPointXmlService;
        }

        public void AddListPoint(string itemName, int itemCount, bool validParse)
        {
            var newListPoint = new ListPoint();

            // A blank or whitespace-only name adds nothing.
            if (!string.IsNullOrWhiteSpace(itemName))
            {
                newListPoint.Name = itemName;
                
                // A failed parse or a non-positive count falls back to 1, so ("Milk", 0, true)
                // gives Count 1 and ("Milk", 3, true) gives 3.
                if(validParse && itemCount > 0)
                    newListPoint.Count = itemCount;
                else
                    newListPoint.Count = 1;
                
                Items.Add(newListPoint);
            }
        }

        public void SubtractOne(ListPoint listPoint)
        {
            // Stops at zero: a count of 0 stays 0 instead of becoming -1.
            if (listPoint.Count == 0)
                return;

            listPoint.Count--;
        }

        public void AddOne(ListPoint listPoint)
        {
            listPoint.Count++;
        }

        public void RemoveOne(ListPoint listPoint)
        {
            Items.Remove(listPoint);
        }

        public async Task RefreshItemsAsync()
        {
            // Items is cleared first, so a refresh replaces the list rather than appending to it.
            Items.Clear();

            var itemsFromFile = await _listPointXmlService.LoadAllListPointsAsync();

            foreach (var item in itemsFromFile)
            {
                Items.Add(item);
            }
        }

        public void DeleteAll()
        {
            Items.Clear();
        }

        public void RefreshItemsByStart()
        {
            // Unlike RefreshItemsAsync, this does not clear Items, so existing entries stay and
            // the loaded ones are added after them.
            var itemsFromFile = _listPointXmlService.LoadAllListPoints();

            foreach (var item in itemsFromFile)
            {
                Items.Add(item);
            }
        }
    }
}
