// Stands in for the phone itself: it starts the app the way the platform does (UI thread and
// dispatcher first, Essentials, the app's own MauiProgram.CreateMauiApp(), CreateWindow,
// handlers) and then runs the commands the README lists ("The phone's commands") one at a time, each
// followed by a wait until the app is idle and the screen as text. Used by Program.cs and by tests.
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using BELVEVAN;
using CommunityToolkit.Maui.Views;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Devices.Sensors;
using Plugin.Media;

namespace PhoneStandIn;

public sealed class PhoneOptions
{
    /// <summary>The file the phone stand-in keeps Preferences in when none is given.</summary>
    public static readonly string DefaultPrefsFile = Path.Combine(Path.GetTempPath(), "belvevan-phone", "prefs.json");

    /// <summary>The server's base URL (e.g. http://127.0.0.1:5123); null keeps src/URLFile.json's.</summary>
    public string Server { get; set; }
    public string PrefsFile { get; set; } = DefaultPrefsFile;
    /// <summary>Where Geolocation says the phone is, and what Geocoding says is there.</summary>
    public Location Location { get; set; } = new(40.7128, -74.0060);
    public Placemark Address { get; set; } = new()
    {
        Location = new(40.7128, -74.0060), FeatureName = "1", Thoroughfare = "Main Street", SubLocality = "Downtown",
        Locality = "New York", AdminArea = "NY", PostalCode = "10007", CountryName = "United States", CountryCode = "US",
    };
    /// <summary>The longest wait for the app to become idle after a command.</summary>
    public TimeSpan IdleTimeout { get; set; } = TimeSpan.FromSeconds(30);
}

public sealed class Phone : IDisposable
{
    /// <summary>The URL prefix of every BaseUrl setting in src/URLFile.json.</summary>
    const string FileServer = "http://127.0.0.1:5080";

    readonly PhoneOptions _options;
    readonly StringBuilder _out = new();
    readonly List<OpenDialog> _dialogs = new();
    readonly List<Task> _commandTasks = new();
    readonly HttpClient _browser = new(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });
    UiLoop _loop;
    Thread _thread;
    volatile bool _stopped;
    Window _window;
    IMauiContext _context;
    FileMedia _media;

    static Phone _last;

    Phone(PhoneOptions options) => _options = options;

    /// <summary>What the phone printed while starting: the first screen, then the screen once the app is idle.</summary>
    public string StartOutput { get; private set; }

    public bool IsRunning => _thread != null && !_stopped;

    /// <summary>
    /// Starts the app on a new UI thread; returns once it is idle. Callable again after Stop (same
    /// process). Throws when the app fails to start.
    /// </summary>
    public static Phone Start(PhoneOptions options = null)
    {
        _last?.Stop();
        var phone = _last = new Phone(options ?? new PhoneOptions());
        var started = new TaskCompletionSource<string>();
        phone._loop = new UiLoop(phone.PrintError);
        phone._thread = new Thread(() => phone.Run(started)) { Name = "phone UI", IsBackground = true };
        phone._thread.Start();
        phone.StartOutput = started.Task.GetAwaiter().GetResult();
        if (!phone.IsRunning) throw new InvalidOperationException("The app did not start:\n" + phone.StartOutput);
        return phone;
    }

    /// <summary>Starts the app with a server URL and preferences file.</summary>
    public static Phone Start(string server, string prefsFile = null) =>
        Start(new PhoneOptions { Server = server, PrefsFile = prefsFile ?? PhoneOptions.DefaultPrefsFile });

    /// <summary>Runs one command and returns what the phone printed: its own lines, then the screen.</summary>
    public string Do(string command)
    {
        if (!IsRunning) throw new InvalidOperationException("The phone is not running.");
        if (Thread.CurrentThread == _thread) throw new InvalidOperationException("Do() was called from the phone's UI thread.");
        return OnLoop(() => Execute(command));
    }

    /// <summary>The screen as it is now (no command, no wait).</summary>
    public string Screen => IsRunning ? OnLoop(() => Read().Render(_dialogs)) : throw new InvalidOperationException("The phone is not running.");

    /// <summary>Stops the UI thread. The app's statics stay as they are, as after any run in this process.</summary>
    public void Stop()
    {
        if (!IsRunning) return;
        _loop.Post(_ => _stopped = true, null);
        _thread.Join(TimeSpan.FromSeconds(30));
    }

    public void Dispose() => Stop();

    T OnLoop<T>(Func<T> f)
    {
        if (Thread.CurrentThread == _thread) return f();
        var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        _loop.Post(_ => { try { done.SetResult(f()); } catch (Exception e) { done.SetException(e); } }, null);
        if (!done.Task.Wait(_options.IdleTimeout + TimeSpan.FromSeconds(30)))
            throw new TimeoutException("The phone's UI thread does not answer (the app blocks it).");
        return done.Task.GetAwaiter().GetResult();
    }

    void Run(TaskCompletionSource<string> started)
    {
        _loop.Thread = Thread.CurrentThread;
        SynchronizationContext.SetSynchronizationContext(_loop);
        try
        {
            Boot();
            Print(Read().Render(_dialogs));
            WaitIdle();
            Print(Read().Render(_dialogs));
        }
        catch (Exception e)
        {
            PrintError(e);
            _stopped = true;
        }
        started.SetResult(TakeOutput());
        while (!_stopped) _loop.RunOne(TimeSpan.FromMilliseconds(100));
    }

    void Boot()
    {
        var dispatcher = new PhoneDispatcher(_loop);
        DispatcherProvider.SetCurrent(new PhoneDispatcherProvider(dispatcher));
        Host.BridgeMainThread(dispatcher);
        HttpWatch.Install();
        _media = new FileMedia();
        _media.Given += file => Print(file == null ? "camera: no file given (cancelled)" : "camera: " + file);
        CrossMedia.Current = _media;
        Essentials.Install(_options, Print);

        var mauiApp = MauiProgram.CreateMauiApp();
        Host.BridgeMainThread(dispatcher);
        if (_options.Server != null) SetServer(mauiApp.Services.GetRequiredService<IConfiguration>(), _options.Server);

        var services = Host.Services(mauiApp.Services, dispatcher, _dialogs);
        var platformApp = new PhonePlatformApplication(services);
        IPlatformApplication.Current = platformApp;
        _context = new MauiContext(services);

        var app = (Application)mauiApp.Services.GetRequiredService<IApplication>();
        platformApp.Application = app;
        var appHandler = new PhoneApplicationHandler();
        appHandler.SetMauiContext(_context);
        app.Handler = appHandler;

        _window = (Window)((IApplication)app).CreateWindow(null);
        var windowHandler = new PhoneWindowHandler();
        windowHandler.SetMauiContext(_context);
        _window.Handler = windowHandler;
        _window.DescendantAdded += (_, e) => Host.Attach(e.Element, _context);
        Host.Attach(_window, _context);
        ((IWindow)_window).Created();
        ((IWindow)_window).Activated();
    }

    /// <summary>BaseUrl:LiveURL becomes the server; other BaseUrl settings on the file's server move with it.</summary>
    static void SetServer(IConfiguration config, string server)
    {
        server = server.TrimEnd('/');
        foreach (var setting in config.GetSection("BaseUrl").GetChildren().ToList())
        {
            if (setting.Key == "LiveURL") config[setting.Path] = server;
            else if (setting.Value?.StartsWith(FileServer) == true) config[setting.Path] = server + setting.Value[FileServer.Length..];
        }
    }

    void Print(string line)
    {
        lock (_out) _out.Append(line.EndsWith('\n') ? line : line + "\n");
    }

    void PrintError(Exception e)
    {
        if (e is System.Reflection.TargetInvocationException { InnerException: { } inner }) e = inner;
        var at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
        Print($"error: {e.GetType().Name}: {e.Message}" + (at == null ? "" : $" ({at})"));
    }

    string TakeOutput()
    {
        lock (_out)
        {
            var s = _out.ToString();
            _out.Clear();
            return s;
        }
    }

    Display Read()
    {
        Host.Attach(_window, _context);
        return Display.Read(_window, _context);
    }

    void WaitIdle()
    {
        bool idle = _loop.RunUntilIdle(_options.IdleTimeout, () => _dialogs.Count > 0, () =>
        {
            _commandTasks.RemoveAll(t => t.IsCompleted);
            return _commandTasks.Count > 0;
        });
        _commandTasks.Clear();
        if (!idle) Print($"phone: the app is still busy after {_options.IdleTimeout.TotalSeconds:0} s");
    }

    string Execute(string command)
    {
        try
        {
            if (_stopped) Print("phone: stopped");
            else Run(command.Trim());
        }
        catch (PhoneError e) { Print(e.Message); }
        catch (Exception e) { PrintError(e); }
        try
        {
            if (!_stopped)
            {
                WaitIdle();
                Print(Read().Render(_dialogs));
            }
        }
        catch (Exception e) { PrintError(e); }
        return TakeOutput();
    }

    void Run(string command)
    {
        var m = Regex.Match(command, @"^(\S+)\s*(.*)$", RegexOptions.Singleline);
        var verb = m.Groups[1].Value.ToLowerInvariant();
        var rest = m.Groups[2].Value.Trim();
        var screen = Read();
        var shown = screen.Items.Select(i => i.Element).ToList();
        if (_dialogs.Count > 0 && verb is "type" or "tap" or "pick" or "select" or "refresh" or "scroll" or "submit" or "ended")
            throw new PhoneError($"the {_dialogs[^1].Kind} is open: answer it first (or back)");
        switch (verb)
        {
            case "" or "show":
                break;
            case "type":
                {
                    var (target, text) = Split(rest);
                    if (Target(target, ref text, shown, screen) is not InputView input) throw new PhoneError($"{target} is not an Entry, Editor or SearchBar");
                    // A disabled or read-only input is refused with a message here, where on a
                    // device the typing simply has no effect.
                    if (!input.IsEnabled || input.IsReadOnly) throw new PhoneError($"{target} takes no typing (disabled or read-only)");
                    input.Text = Display.Unquote(text);
                    break;
                }
            case "tap":
                {
                    var (target, inner) = Split(rest);
                    var row = Regex.Match(target, @"^(.+)/(\d+)$");
                    if (row.Success && inner.Length > 0 && !target.StartsWith('"'))
                    {
                        var (list, r) = ListRow(row.Groups[1].Value, int.Parse(row.Groups[2].Value), screen);
                        var element = Display.Find(inner, r.Printed, r.Root);
                        if (!Tap(element, r.Root)) SelectRow(list, r, screen);
                    }
                    else if (!Tap(Display.Find(rest, shown, screen.Page), null))
                        throw new PhoneError($"nothing to tap at {rest}");
                    break;
                }
            case "pick":
                {
                    var (target, value) = Split(rest);
                    Pick(Target(target, ref value, shown, screen), Display.Unquote(value));
                    break;
                }
            case "select":
                {
                    var (target, value) = Split(rest);
                    if (!int.TryParse(value, out var index)) throw new PhoneError("select <list> <row number from 0>");
                    var (list, r) = ListRow(target, index, screen);
                    SelectRow(list, r, screen);
                    break;
                }
            case "refresh":
                Refresh(Display.Find(rest, shown, screen.Page));
                break;
            case "scroll":
                // The list scrolls to its end: every row appears (ItemAppearing), or a CollectionView reaches its threshold.
                switch (Display.Find(rest, shown, screen.Page))
                {
                    // Every templated cell gets ItemAppearing in one go, whereas a ListView on a
                    // device raises it only as rows scroll into view.
                    case ListView lv: foreach (var cell in lv.TemplatedItems.ToList()) lv.SendCellAppearing(cell); break;
                    case ItemsView iv: iv.SendRemainingItemsThresholdReached(); break;
                    default: throw new PhoneError($"{rest} is not a ListView or CollectionView");
                }
                break;
            case "answer":
                {
                    var dialog = _dialogs.LastOrDefault() ?? throw new PhoneError("no dialog is open");
                    if (!dialog.Answer(Display.Unquote(rest))) throw new PhoneError($"the {dialog.Kind} has no button \"{Display.Unquote(rest)}\"");
                    break;
                }
            case "submit":
                if (Display.Find(rest, shown, screen.Page) is not WebView web) throw new PhoneError($"{rest} is not a WebView");
                WebForm.Submit(web, _browser, Print);
                break;
            case "ended":
                if (Display.Find(rest, shown, screen.Page) is not MediaElement media) throw new PhoneError($"{rest} is not a MediaElement");
                media.End();
                break;
            case "back":
                if (_dialogs.LastOrDefault() is { } open) open.Dismiss();
                else if (!((IWindow)_window).BackButtonClicked()) Print("back: nothing to go back to (the app would close)");
                break;
            case "photo":
                {
                    var file = Path.GetFullPath(Display.Unquote(rest));
                    if (!File.Exists(file)) throw new PhoneError($"photo: no such file {file}");
                    _media.NextFile = file;
                    Print("photo: the camera and gallery give " + file + " next");
                    break;
                }
            case "quit":
                _stopped = true;
                Print("phone: bye");
                break;
            default:
                throw new PhoneError("commands: show, type, tap, pick, select, tap|type|pick <list>/<row> <target> ..., refresh, scroll, answer, submit, ended, back, photo, quit");
        }
    }

    /// <summary>Splits "target rest": the target is a "quoted text" (with an optional /row) or one word.</summary>
    static (string, string) Split(string s)
    {
        var m = Regex.Match(s, @"^(""[^""]*""(?:/\d+)?|\S+)\s*(.*)$", RegexOptions.Singleline);
        if (!m.Success || s.Length == 0) throw new PhoneError("a target is missing (#name, \"text\" or number)");
        return (m.Groups[1].Value, m.Groups[2].Value.Trim());
    }

    /// <summary>The target of type and pick: on the screen, or "<list>/<row> <target>" inside that row.</summary>
    Element Target(string target, ref string rest, List<Element> shown, Display screen)
    {
        var row = Regex.Match(target, @"^(.+)/(\d+)$");
        if (!row.Success || target.StartsWith('"'))
            return Display.Find(target, shown, screen.Page);
        var r = ListRow(row.Groups[1].Value, int.Parse(row.Groups[2].Value), screen).Item2;
        (target, rest) = Split(rest);
        return Display.Find(target, r.Printed, r.Root);
    }

    (Element, Row) ListRow(string target, int index, Display screen)
    {
        var list = Display.Find(target, screen.Items.Select(i => i.Element).ToList(), screen.Page);
        var rows = screen.Items.FirstOrDefault(i => i.Element == list)?.Rows ?? throw new PhoneError($"{target} is not a ListView or CollectionView");
        if (index < 0 || index >= rows.Count) throw new PhoneError($"the list has no row {index} (it has {rows.Count})");
        return (list, rows[index]);
    }

    void SelectRow(Element list, Row row, Display screen)
    {
        switch (list)
        {
            case ListView lv:
                lv.NotifyRowTapped(lv.TemplatedItems.IndexOf(row.Cell), row.Cell);
                break;
            case SelectableItemsView sv when sv.SelectionMode == SelectionMode.Single:
                sv.SelectedItem = row.Item;
                break;
            case SelectableItemsView sv when sv.SelectionMode == SelectionMode.Multiple:
                if (!sv.SelectedItems.Remove(row.Item)) sv.SelectedItems.Add(row.Item);
                break;
            default:
                if (!Tap(row.Root, row.Root)) throw new PhoneError("the list does not select rows (SelectionMode None) and the row has no tap");
                break;
        }
    }

    /// <summary>Taps a button, or the nearest element (itself or up to <paramref name="top"/>) with a TapGestureRecognizer.</summary>
    bool Tap(Element element, Element top)
    {
        if (element is VisualElement { IsEnabled: false }) throw new PhoneError("it is disabled: nothing happens");
        switch (element)
        {
            // Pressed, Released and Clicked run back to back with no touch input and no time
            // between them. On a device they follow the finger.
            case Button b:
                ((IButton)b).Pressed();
                ((IButton)b).Released();
                ((IButton)b).Clicked();
                Track(b.Command);
                return true;
            case ImageButton ib:
                ((IButton)ib).Pressed();
                ((IButton)ib).Released();
                ((IButton)ib).Clicked();
                Track(ib.Command);
                return true;
            case RadioButton rb:
                rb.IsChecked = true;
                return true;
            case CheckBox cb:
                cb.IsChecked = !cb.IsChecked;
                return true;
        }
        for (var e = element; e != null && e is not Page; e = e.Parent)
        {
            // The first TapGestureRecognizer fires after one tap whatever its NumberOfTapsRequired
            // is. MAUI on a device fires it only after that many taps.
            if (e is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is { } tap)
            {
                var send = typeof(TapGestureRecognizer).GetMethod("SendTapped", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!;
                send.Invoke(tap, send.GetParameters().Length == 1 ? [v] : [v, null]);
                Track(tap.Command);
                return true;
            }
            if (e == top) break;
        }
        return false;
    }

    /// <summary>An async command (CommunityToolkit's AsyncRelayCommand) keeps the app busy until its task ends.</summary>
    void Track(System.Windows.Input.ICommand command)
    {
        if (command?.GetType().GetProperty("ExecutionTask")?.GetValue(command) is Task task) _commandTasks.Add(task);
    }

    static void Pick(Element element, string value)
    {
        switch (element)
        {
            case Picker p:
                {
                    int index = p.Items.ToList().FindIndex(i => Host.Same(i, value));
                    if (index < 0 && int.TryParse(value, out var n) && n >= 0 && n < p.Items.Count) index = n;
                    if (index < 0) throw new PhoneError($"the picker has no item \"{value}\" ([{string.Join(", ", p.Items)}])");
                    p.SelectedIndex = index;
                    break;
                }
            case DatePicker dp:
                dp.Date = DateTime.TryParseExact(value, "MM/dd/yyyy", null, System.Globalization.DateTimeStyles.None, out var date)
                    ? date : throw new PhoneError("a date is MM/dd/yyyy");
                break;
            case TimePicker tp:
                tp.Time = TimeSpan.TryParseExact(value, @"hh\:mm", null, out var time) ? time : throw new PhoneError("a time is HH:mm");
                break;
            case CheckBox cb:
                cb.IsChecked = OnOff(value);
                break;
            case Switch sw:
                sw.IsToggled = OnOff(value);
                break;
            case RadioButton rb:
                // "off" can uncheck a RadioButton here, while tapping a checked RadioButton on a
                // device leaves it checked.
                rb.IsChecked = OnOff(value);
                break;
            default:
                throw new PhoneError("pick works on a Picker, DatePicker, TimePicker, CheckBox, Switch or RadioButton");
        }
    }

    static bool OnOff(string value) => value.ToLowerInvariant() switch
    {
        "on" or "true" => true,
        "off" or "false" => false,
        _ => throw new PhoneError("on or off"),
    };

    static void Refresh(Element element)
    {
        if (element is ListView lv)
        {
            if (!lv.IsPullToRefreshEnabled) throw new PhoneError("the ListView has pull to refresh off");
            lv.BeginRefresh();
            return;
        }
        for (var e = element; e != null; e = e.Parent)
            if (e is RefreshView rv)
            {
                if (!rv.IsEnabled) throw new PhoneError("the RefreshView is disabled");
                rv.IsRefreshing = true;
                return;
            }
        throw new PhoneError("nothing there pulls to refresh (a ListView with pull to refresh, or a RefreshView)");
    }
}
