/*
 * A page's code-behind takes its Items collection from an injected list point service and binds
 * the page to itself so the markup can reach Items. Each handler passes the user's action to that
 * service: adding reads two entry fields, while the tap and swipe handlers find the ListPoint
 * through the sender's binding context.
 */
using System.Collections.ObjectModel;
using Einkaufsliste.Models;
using Einkaufsliste.Interfaces;
using Einkaufsliste.Modals;




namespace Einkaufsliste;

public partial class MainPage : ContentPage
{
    private readonly IListPointService _listPointService;
    public ObservableCollection<ListPoint> Items { get; }

    public MainPage(IListPointService listPointService)
    {
        _listPointService = listPointService;
        // Items is get-only, so it can only be set here; setting BindingContext to the page then
        // lets the markup bind to it.
        Items = _listPointService.Items;

        InitializeComponent();
        BindingContext = this;
    }

    

    public void AddItem(object sender, EventArgs eventArgs)
    {

        var name = ItemNameEntry.Text;
        // On text such as "abc", count is 0 and parsed is false, and both go to the service
        // unchanged.
        var parsed = Int32.TryParse(ItemCountEntry.Text, out int count);

        _listPointService.AddListPoint(name, count, parsed);

        // The fields reset to an empty name and a count of "1" for the next entry.
        ItemNameEntry.Text = "";
        ItemCountEntry.Text = "1";
    }

    public void SubtractOne(object sender, EventArgs eventArgs)
    {
        // A sender that is not a Label, or a Label bound to something other than a ListPoint, does
        // nothing.
        if (sender is Label label)
        {
            if(label.BindingContext is ListPoint point)
            {
                _listPointService.SubtractOne(point);
                
                return;
            }
        }
    }

    public void AddOne(object sender, EventArgs eventArgs)
    {
        if (sender is Label label)
        {
            if (label.BindingContext is ListPoint point)
            {
                _listPointService.AddOne(point);

                return;
            }
        }
        
    }

    public void OnDeleteSwipeItemInvoked(object sender, EventArgs eventArgs)
    {
        // A swipe item finds its ListPoint the same way the labels do, through its binding
        // context.
        if (sender is SwipeItem item)
        {
            if (item.BindingContext is ListPoint point)
            {
                _listPointService.RemoveOne(point);

                return;
            }
        }
    }

    public void RefreshData()
    {
        _listPointService.RefreshItemsAsync();
    }

    private async void OpenDeleteListModal(object sender, EventArgs e)
    {
        // The modal gets this page's service instance.
        await Navigation.PushModalAsync(new DeleteListModal(_listPointService));
    }

}
