// The stand-in for the phone: Android with MAUI's platform layer, which this machine cannot have.
// It gives the app what the phone would: one UI thread with a dispatcher, an app data folder, the
// start and the window's lifecycle as Android drives them, taps and swipes where the platform sends
// them, and a plain text screen in place of the renderer. Everything else is the app's own code.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using Einkaufsliste;

namespace Phone;

public class Phone
{
    // MAUI keeps the dispatcher a thread first asked for, so one UI thread serves every start.
    private static readonly UiThread _uiThread = new();
    private readonly IWindow _window;
    private readonly Dictionary<object, View> _rows = new();

    private Phone(IWindow window)
    {
        _window = window;
    }

    /// <summary>Starts the app as Android does, with its data in the folder appData.</summary>
    public static Phone Start(string appData)
    {
        _uiThread.Thread = Thread.CurrentThread;
        _uiThread.PoolBaseline = UiThread.BusyPoolThreads;
        SynchronizationContext.SetSynchronizationContext(_uiThread);
        DispatcherProvider.SetCurrent(_uiThread);
        Directory.CreateDirectory(appData);
        typeof(FileSystem).GetMethod("SetCurrent", BindingFlags.NonPublic | BindingFlags.Static)!
            .Invoke(null, new object[] { new AppDataFileSystem(Path.GetFullPath(appData)) });

        var mauiApp = MauiProgram.CreateMauiApp();
        var app = mauiApp.Services.GetRequiredService<IApplication>();
        var window = app.CreateWindow(new ActivationState(new MauiContext(mauiApp.Services)));
        window.Created();
        window.Activated();
        _uiThread.RunUntilIdle();
        return new Phone(window);
    }

    /// <summary>Carries out one gesture and returns the screen after it.</summary>
    public string Run(string command)
    {
        var words = command.Split(' ', 2);
        var rest = words.Length > 1 ? words[1] : "";
        var row = rest.Split(' ', 2);
        var rowNumber = row.Length > 1 && int.TryParse(row[0], out var n) ? n : 0;
        string error = null;
        switch (words[0])
        {
            case "type":
                var entry = int.TryParse(row[0], out n) ? Views<Entry>(TopPage).ElementAtOrDefault(n - 1) : null;
                if (entry == null) error = $"no entry {row[0]}";
                else entry.Text = row.Length > 1 ? row[1] : "";
                break;
            case "tap" when rowNumber > 0:
                var label = Views<Label>(Row(rowNumber)).FirstOrDefault(l => l.Text == row[1]);
                var taps = label?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() ?? new();
                if (taps.Count == 0) error = $"no label {row[1]} to tap in row {rowNumber}";
                foreach (var tap in taps)
                    typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.NonPublic | BindingFlags.Instance)!
                        .Invoke(tap, new object[] { label, null });
                break;
            case "tap":
                var button = Views<Button>(TopPage).FirstOrDefault(b => b.Text == rest);
                if (button == null) error = $"no button {rest}";
                else ((IButton)button).Clicked();
                break;
            case "swipe" when rowNumber > 0:
                var swipeView = Row(rowNumber) as SwipeView;
                var item = new[] { swipeView?.LeftItems, swipeView?.RightItems, swipeView?.TopItems, swipeView?.BottomItems }
                    .Where(items => items != null).SelectMany(items => items).OfType<SwipeItem>()
                    .FirstOrDefault(i => i.Text == row[1]);
                if (item == null) error = $"no swipe item {row[1]} in row {rowNumber}";
                else ((Microsoft.Maui.ISwipeItem)item).OnInvoked();
                break;
            case "sleep":
                _window.Deactivated();
                _window.Stopped();
                break;
            case "resume":
                _window.Resumed();
                _window.Activated();
                break;
            default:
                error = $"unknown command: {command}";
                break;
        }
        _uiThread.RunUntilIdle();
        return error == null ? Screen() : error;
    }

    private Page TopPage
    {
        get
        {
            var page = ((Window)_window).Page;
            return page.Navigation.ModalStack.LastOrDefault() ?? page;
        }
    }

    /// <summary>The list rows as the platform realises them: the page's ItemTemplate, one view an item.</summary>
    private List<View> Rows(CollectionView list)
    {
        var rows = new List<View>();
        foreach (var item in list.ItemsSource ?? Array.Empty<object>())
        {
            if (!_rows.TryGetValue(item, out var view))
            {
                view = (View)list.ItemTemplate.CreateContent();
                view.BindingContext = item;
                _rows[item] = view;
            }
            rows.Add(view);
        }
        foreach (var gone in _rows.Keys.Except(list.ItemsSource?.Cast<object>() ?? []).ToList())
            _rows.Remove(gone);
        return rows;
    }

    private View Row(int number)
    {
        var list = Views<CollectionView>(TopPage).FirstOrDefault();
        return list == null ? null : Rows(list).ElementAtOrDefault(number - 1);
    }

    private static IEnumerable<T> Views<T>(Element root) where T : Element
    {
        if (root == null) yield break;
        if (root is T found) yield return found;
        var children = root is CollectionView ? [] : ((IVisualTreeElement)root).GetVisualChildren().OfType<Element>();
        foreach (var descendant in children.SelectMany(Views<T>))
            yield return descendant;
    }

    /// <summary>The screen as text: entries, buttons, other labels, and the list's rows.</summary>
    public string Screen()
    {
        var screen = new StringBuilder("----\n");
        int entries = 0;
        foreach (var view in Views<View>(TopPage))
        {
            switch (view)
            {
                case Entry entry:
                    screen.AppendLine($"[{++entries}] {entry.Placeholder}: {entry.Text}");
                    break;
                case Button button:
                    screen.AppendLine($"({button.Text})");
                    break;
                case Label label:
                    screen.AppendLine(label.Text);
                    break;
                case CollectionView list:
                    var rows = Rows(list);
                    for (int i = 0; i < rows.Count; i++)
                        screen.AppendLine($"{i + 1}. " + string.Join(" ", Views<Label>(rows[i]).Select(l => l.Text)));
                    break;
            }
        }
        return screen.ToString().TrimEnd();
    }
}

/// <summary>The UI thread: a queue of work that the thread which started the phone runs.</summary>
internal class UiThread : SynchronizationContext, IDispatcher, IDispatcherProvider
{
    private readonly BlockingCollection<Action> _queue = new();

    public Thread Thread { get; set; }

    public bool IsDispatchRequired => Thread.CurrentThread != Thread;

    public override void Post(SendOrPostCallback callback, object state) => _queue.Add(() => callback(state));

    public bool Dispatch(Action action)
    {
        _queue.Add(action);
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => _queue.Add(action));
        return true;
    }

    public IDispatcherTimer CreateTimer() => throw new NotSupportedException("the stand-in phone has no timers");

    public IDispatcher GetForCurrentThread() => IsDispatchRequired ? null : this;

    /// <summary>Thread-pool threads at work when the phone started: the app's own work is beyond them.</summary>
    public int PoolBaseline { get; set; }

    public static int BusyPoolThreads
    {
        get
        {
            ThreadPool.GetMaxThreads(out var max, out _);
            ThreadPool.GetAvailableThreads(out var available, out _);
            return max - available;
        }
    }

    /// <summary>
    /// Runs the queued work until the queue has stayed empty for a short while, waiting (up to two
    /// seconds) for the app's work on the thread pool, such as a file read, that will post back here.
    /// </summary>
    public void RunUntilIdle()
    {
        var idle = Stopwatch.StartNew();
        var waited = Stopwatch.StartNew();
        while (idle.ElapsedMilliseconds < 100)
        {
            if (_queue.TryTake(out var work, 10))
            {
                work();
                idle.Restart();
            }
            else if ((ThreadPool.PendingWorkItemCount > 0 || BusyPoolThreads > PoolBaseline) && waited.ElapsedMilliseconds < 2000)
            {
                idle.Restart();
            }
        }
    }
}

/// <summary>The phone's storage: the app data folder is the one the phone was started with.</summary>
internal class AppDataFileSystem(string appDataDirectory) : IFileSystem
{
    public string AppDataDirectory => appDataDirectory;
    public string CacheDirectory => Path.Combine(appDataDirectory, "cache");
    public Task<Stream> OpenAppPackageFileAsync(string filename) => throw new FileNotFoundException(filename);
    public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(false);
}
