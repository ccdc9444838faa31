/*
 * Sets up the app with two injected services, refreshes the item list before building the main
 * page, saves the items when the app sleeps, and refreshes the page's data when it resumes.
 */
using Einkaufsliste.Interfaces;

namespace Einkaufsliste;

public partial class App : Application
{
    private readonly IListPointService _listPointService;
    private readonly IListPointXmlService _listPointXmlService;

    public App (IListPointService listPointService, IListPointXmlService listPointXmlService)
    {
       
        _listPointService = listPointService;
        _listPointXmlService = listPointXmlService;

        InitializeComponent();

        // This runs before the page is built, so the page receives the service after its start
        // refresh.
        _listPointService.RefreshItemsByStart();
        MainPage = new MainPage(_listPointService);
    }

    protected override void OnSleep()
    {

        _listPointXmlService.SaveListPoints(_listPointService.Items);
    }
    protected override void OnResume()
    {
        // The type check skips the refresh when the current main page is not a MainPage.
        if( Application.Current.MainPage is MainPage mainpage )
        {
            mainpage.RefreshData();
        }
    }
}
