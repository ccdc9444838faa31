/*
 * Runs the shopping list end to end through the Phone class. Each test either seeds the
 * EinkaufsListe XML file in its own app data folder or leaves it absent, then starts the app,
 * sends text gestures and checks the screen Phone returns. Rows picks out list rows such as "1.
 * Milch 2 + --", and Lines gives every line for checking entries and buttons. The last test calls
 * the list store service directly for its sync and async loads and saves.
 */
using System.Collections.ObjectModel;
using System.Xml.Linq;
using Einkaufsliste.Interfaces;
using Einkaufsliste.Models;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

// The phone's UI thread, dispatcher and app data folder are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Einkaufsliste.Tests;

/// <summary>Each test starts the app on the stand-in phone and drives it with its gestures.</summary>
public class ShoppingListTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets a fresh folder and never sees
    /// another test's list file.
    /// </summary>
    private readonly string _appData = Directory.CreateTempSubdirectory("einkaufsliste").FullName;

    private string ListFile => Path.Combine(_appData, "EinkaufsListe");

    /// <summary>
    /// Wraps the given ListPoint elements in the ListPoints root, the same shape the sleep test
    /// reads back from the app's own save.
    /// </summary>
    private void SaveList(string listPoints) =>
        File.WriteAllText(ListFile, $"<ListPoints>{listPoints}</ListPoints>");

    /// <summary>
    /// Only the screen after the last gesture is returned, so an error text from an earlier gesture
    /// is lost; at least one gesture is needed, since Last throws on an empty list.
    /// </summary>
    private static string Run(Phone.Phone phone, params string[] gestures) =>
        gestures.Select(phone.Run).ToList().Last();

    private static string[] Lines(string screen) => screen.Split('\n');

    /// <summary>
    /// A row starts with a digit and holds ". ", so "[1] Add new item: ", "(Add)" and the "----"
    /// header are all left out.
    /// </summary>
    private static string[] Rows(string screen) =>
        Lines(screen).Where(line => line.Length > 2 && char.IsDigit(line[0]) && line.Contains(". ")).ToArray();

    [Fact]
    public void Start_ShowsTheSavedList_AndWithoutAFileAnEmptyOne()
    {
        // With no file yet the first start has no rows; the second start reads the file written
        // just before it.
        Assert.Empty(Rows(Phone.Phone.Start(_appData).Screen()));

        SaveList("<ListPoint><Name>Milch</Name><Count>2</Count></ListPoint><ListPoint><Name>Brot</Name><Count>1</Count></ListPoint>");
        Assert.Equal(new[] { "1. Milch 2 + --", "2. Brot 1 + --" }, Rows(Phone.Phone.Start(_appData).Screen()));
    }

    [Fact]
    public void Add_ShowsTheRow_AndResetsTheEntries()
    {
        // Entry 1 is the name and entry 2 the count, in the order Screen numbers them.
        var screen = Run(Phone.Phone.Start(_appData), "type 1 Milch", "type 2 2", "tap Add");

        Assert.Equal(new[] { "1. Milch 2 + --" }, Rows(screen));
        // After Add the name entry is empty again and the count entry, whose placeholder is 1, is
        // back to 1.
        Assert.Contains("[1] Add new item: ", Lines(screen));
        Assert.Contains("[2] 1: 1", Lines(screen));
    }

    [Fact]
    public void Add_BlankNameAddsNothing_AndABadOrNonPositiveCountGivesOne()
    {
        // "type 1  " sets the name to a single space, which is blank, so that Add adds nothing;
        // the counts abc and 0 both become 1.
        var screen = Run(Phone.Phone.Start(_appData),
            "type 1  ", "type 2 3", "tap Add",
            "type 1 Milch", "type 2 abc", "tap Add",
            "type 1 Brot", "type 2 0", "tap Add");

        Assert.Equal(new[] { "1. Milch 1 + --", "2. Brot 1 + --" }, Rows(screen));
    }

    [Fact]
    public void Plus_RaisesTheRowsCount()
    {
        SaveList("<ListPoint><Name>Milch</Name><Count>2</Count></ListPoint>");

        // Tapping the + label in row 1 raises the count from 2 to 3.
        Assert.Equal(new[] { "1. Milch 3 + --" }, Rows(Phone.Phone.Start(_appData).Run("tap 1 +")));
    }

    [Fact]
    public void Minus_LowersTheRowsCount_AndStopsAtZero()
    {
        SaveList("<ListPoint><Name>Milch</Name><Count>1</Count></ListPoint>");
        var phone = Phone.Phone.Start(_appData);

        // From 1 the first tap on -- gives 0, and a second tap leaves it at 0.
        Assert.Equal(new[] { "1. Milch 0 + --" }, Rows(phone.Run("tap 1 --")));
        Assert.Equal(new[] { "1. Milch 0 + --" }, Rows(phone.Run("tap 1 --")));
    }

    [Fact]
    public void SwipeDelete_RemovesThatRowOnly()
    {
        SaveList("<ListPoint><Name>Milch</Name><Count>2</Count></ListPoint><ListPoint><Name>Brot</Name><Count>1</Count></ListPoint>");

        // The Löschen swipe item removes Milch, and Brot moves up to row 1.
        Assert.Equal(new[] { "1. Brot 1 + --" }, Rows(Phone.Phone.Start(_appData).Run("swipe 1 Löschen")));
    }

    [Fact]
    public void DeleteListModal_CloseKeepsTheList_DeleteAllEmptiesIt()
    {
        SaveList("<ListPoint><Name>Milch</Name><Count>2</Count></ListPoint>");
        var phone = Phone.Phone.Start(_appData);

        // Lösche Liste opens a modal page, which TopPage then shows; Schließen closes it and
        // leaves the list as it was.
        Assert.Contains("(Alles löschen)", Lines(phone.Run("tap Lösche Liste")));
        var screen = phone.Run("tap Schließen");
        Assert.Contains("(Add)", Lines(screen));
        Assert.Equal(new[] { "1. Milch 2 + --" }, Rows(screen));

        screen = Run(phone, "tap Lösche Liste", "tap Alles löschen");
        Assert.Contains("(Add)", Lines(screen));
        Assert.Empty(Rows(screen));
    }

    [Fact]
    public void Sleep_WritesTheFile_Resume_ReadsItBack_AndANewStartShowsIt()
    {
        var phone = Phone.Phone.Start(_appData);
        // Sleep deactivates and stops the window, which writes the list to the file.
        Run(phone, "type 1 Milch", "type 2 2", "tap Add", "sleep");

        var saved = XDocument.Load(ListFile).Root!;
        Assert.Equal("ListPoints", saved.Name.LocalName);
        Assert.Equal(new[] { ("Milch", "2") },
            saved.Elements("ListPoint").Select(p => (p.Element("Name")!.Value, p.Element("Count")!.Value)));

        // The file is replaced while the app sleeps, so seeing Brot after resume shows the list is
        // reloaded from the file rather than kept in memory.
        SaveList("<ListPoint><Name>Brot</Name><Count>3</Count></ListPoint>");
        Assert.Equal(new[] { "1. Brot 3 + --" }, Rows(phone.Run("resume")));

        // A new start sees the + only through the file written on sleep: 3 + 1 = 4.
        Run(phone, "tap 1 +", "sleep");
        Assert.Equal(new[] { "1. Brot 4 + --" }, Rows(Phone.Phone.Start(_appData).Screen()));
    }

    [Fact]
    public async Task XmlStore_TwinsReadWhatTheOtherWrites_AndAMissingFileIsEmpty()
    {
        // The start matters only because it points the app's file system at this test's folder.
        Phone.Phone.Start(_appData);
        // The store is called here directly, off the phone's UI thread.
        SynchronizationContext.SetSynchronizationContext(null);
        var store = MauiProgram.CreateMauiApp().Services.GetRequiredService<IListPointXmlService>();

        Assert.Empty(store.LoadAllListPoints());
        Assert.Empty(await store.LoadAllListPointsAsync());

        // Each save is read back through the other variant.
        await store.SaveListPointsAsync(new ObservableCollection<ListPoint> { new() { Name = "Milch", Count = 2 } });
        Assert.Equal(new[] { ("Milch", 2) }, store.LoadAllListPoints().Select(p => (p.Name, p.Count)));

        // This save replaces the earlier list rather than adding to it, so only Brot and Eier come
        // back.
        store.SaveListPoints(new ObservableCollection<ListPoint> { new() { Name = "Brot", Count = 1 }, new() { Name = "Eier", Count = 6 } });
        Assert.Equal(new[] { ("Brot", 1), ("Eier", 6) }, (await store.LoadAllListPointsAsync()).Select(p => (p.Name, p.Count)));
    }
}
