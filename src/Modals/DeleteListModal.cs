/*
 * Builds a confirmation page in code for clearing the list: a title label above a two-column grid
 * holding a close button and a delete button. Both buttons dismiss the modal, but only the delete
 * button then clears the injected service's Items.
 */
using Einkaufsliste.Interfaces;
using Microsoft.Maui.Layouts;

namespace Einkaufsliste.Modals;

internal class DeleteListModal : ContentPage
{
    public DeleteListModal(IListPointService listPointService)
    {
        var btnClose = new Button
        {
            Text = "Schließen",
            Margin = new Thickness(0,0,10,0),
            Command = new Command(async () => await Navigation.PopModalAsync())
        };

        var btnDelete = new Button
        {
            Text = "Alles löschen",
            Command = new Command(async () =>
            {
                // The page is popped before the clear, so DeleteAll runs only once the modal has
                // closed.
                await Navigation.PopModalAsync();
                listPointService.DeleteAll();
            })
        };

        var buttonHolder = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
            },

            Children =
            {
                btnClose,
                btnDelete
            }
        };

        // Children added through the initializer all start in column 0, so the delete button has
        // to be moved to column 1 explicitly.
        Grid.SetColumn(btnClose, 0);
        Grid.SetColumn(btnDelete, 1);
        
        Content = new StackLayout
        {
            Children =
            {
                new Label
                {
                    Text = "Alles löschen",
                    Margin = new Thickness(0, 30,0,20),
                    FontSize = 40,
                    HorizontalOptions = LayoutOptions.Center
                },
                buttonHolder
            }
        };

    }
}
