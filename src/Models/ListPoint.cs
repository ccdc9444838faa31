/*
 * One list entry with a name and a count. Setting Count always raises PropertyChanged, even when
 * the value is unchanged, while setting Name raises nothing.
 */
using System.ComponentModel;

namespace Einkaufsliste.Models;

public class ListPoint : INotifyPropertyChanged
{
    private int _count;

    public event PropertyChangedEventHandler PropertyChanged;

    public string Name { get; set; }

    public int Count
    {
        get => _count;
        set
        {
            _count = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Count)));
        }
    }
}
