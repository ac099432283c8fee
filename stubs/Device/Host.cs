// Stands in for the platform layer under the app's elements: handlers whose MauiContext serves
// the app's own services plus the animation ticker and the dialog delegates, the native dialogs
// themselves (kept open until the "answer" command), and IPlatformApplication.
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Handlers;

namespace PhoneStandIn;

/// <summary>The phone's services: its own first, then the app's (built by the app's MauiProgram).</summary>
sealed class LayeredServices(IServiceProvider app) : IServiceProvider, IKeyedServiceProvider
{
    readonly Dictionary<Type, object> _own = new();
    readonly Dictionary<(object, Type), object> _keyed = new();

    public void Add<T>(T service) => _own[typeof(T)] = service;
    public void AddKeyed<T>(string key, T service) => _keyed[(key, typeof(T))] = service;

    public object GetService(Type type) =>
        type == typeof(IServiceProvider) || type == typeof(IKeyedServiceProvider) ? this
        : _own.TryGetValue(type, out var s) ? s : app.GetService(type);

    public object GetKeyedService(Type type, object key) =>
        _keyed.TryGetValue((key, type), out var s) ? s : (app as IKeyedServiceProvider)?.GetKeyedService(type, key);

    public object GetRequiredKeyedService(Type type, object key) =>
        GetKeyedService(type, key) ?? throw new InvalidOperationException($"No service for {type} keyed {key}.");
}

sealed class PhonePlatformApplication(IServiceProvider services) : IPlatformApplication
{
    public IServiceProvider Services => services;
    public IApplication Application { get; set; }
}

sealed class PhoneApplicationHandler : ApplicationHandler
{
    protected override object CreatePlatformElement() => new object();
}

sealed class PhoneWindowHandler : WindowHandler
{
    protected override object CreatePlatformElement() => new object();
}

/// <summary>The handler of every page and view: no platform view, and the commands that wait for a platform answered at once.</summary>
sealed class PhoneViewHandler : ViewHandler<IView, object>
{
    static readonly PropertyMapper<IView, PhoneViewHandler> Props = new();
    /// <summary>
    /// Both commands finish at once: RequestNavigation reports NavigationFinished with the
    /// requested stack, and RequestScrollTo reports ScrollFinished without moving anything. MAUI's
    /// platform handlers first navigate or scroll the native view and report afterwards. The
    /// property mapper is empty, so no property change reaches any platform view here.
    /// </summary>
    static readonly CommandMapper<IView, PhoneViewHandler> Commands = new()
    {
        ["RequestNavigation"] = (h, view, arg) => ((IStackNavigation)view).NavigationFinished(((NavigationRequest)arg!).NavigationStack),
        [nameof(IScrollView.RequestScrollTo)] = (h, view, arg) => (view as IScrollView)?.ScrollFinished(),
    };

    public PhoneViewHandler() : base(Props, Commands) { }

    /// <summary>
    /// Every page and view gets a bare object as its platform view, so nothing is drawn or measured
    /// natively, unlike MAUI's platform handlers, which create a native control.
    /// </summary>
    protected override object CreatePlatformView() => new object();
}

/// <summary>An alert, action sheet or prompt on the screen, waiting for the "answer" command.</summary>
sealed class OpenDialog
{
    public string Kind { get; init; }
    public string Title { get; init; }
    public string Message { get; init; }
    public string Value { get; init; }
    public IReadOnlyList<string> Buttons { get; init; }
    internal Func<string, bool> Answer { get; init; }
    internal Action Dismiss { get; init; }

    public override string ToString()
    {
        var text = $"** {Kind}: \"{Title}\"";
        if (!string.IsNullOrEmpty(Message)) text += $" \"{Message}\"";
        if (Value != null) text += $" value=\"{Value}\"";
        return text + " " + string.Join(" ", Buttons.Select(b => "[" + b + "]"));
    }
}

static class Host
{
    public static LayeredServices Services(IServiceProvider app, IDispatcher dispatcher, List<OpenDialog> dialogs)
    {
        var services = new LayeredServices(app);
        var ticker = new LoopTicker(dispatcher);
        services.Add<ITicker>(ticker);
        // SpeedModifier 100 runs animations a hundred times faster than MAUI's default of 1, so
        // awaited animations end after a few ticks instead of taking their real duration.
        services.Add<IAnimationManager>(new AnimationManager(ticker) { SpeedModifier = 100 });
        services.AddKeyed<Func<Page, AlertArguments, Task<bool>>>("Microsoft.Maui.Controls.DisplayAlert", (page, a) =>
        {
            var done = new TaskCompletionSource<bool>();
            OpenDialog d = null;
            d = new OpenDialog
            {
                Kind = "alert", Title = a.Title, Message = a.Message,
                Buttons = new[] { a.Accept, a.Cancel }.Where(b => b != null).ToList(),
                Answer = s =>
                {
                    // An answer that matches neither button returns false and leaves the alert
                    // open. Only a matching button or a dismiss completes the task.
                    if (a.Accept != null && Same(s, a.Accept)) done.TrySetResult(true);
                    else if (a.Cancel != null && Same(s, a.Cancel)) done.TrySetResult(false);
                    else return false;
                    dialogs.Remove(d);
                    return true;
                },
                Dismiss = () => { dialogs.Remove(d); done.TrySetResult(false); },
            };
            dialogs.Add(d);
            return done.Task;
        });
        services.AddKeyed<Func<Page, ActionSheetArguments, Task<string>>>("Microsoft.Maui.Controls.DisplayActionSheet", (page, a) =>
        {
            var done = new TaskCompletionSource<string>();
            var buttons = (a.Buttons ?? []).Append(a.Destruction).Append(a.Cancel).Where(b => b != null).ToList();
            OpenDialog d = null;
            d = new OpenDialog
            {
                Kind = "action sheet", Title = a.Title, Buttons = buttons,
                Answer = s =>
                {
                    var pressed = buttons.FirstOrDefault(b => Same(b, s));
                    if (pressed == null) return false;
                    dialogs.Remove(d);
                    done.TrySetResult(pressed);
                    return true;
                },
                Dismiss = () => { dialogs.Remove(d); done.TrySetResult(a.Cancel); },
            };
            dialogs.Add(d);
            return done.Task;
        });
        services.AddKeyed<Func<Page, PromptArguments, Task<string>>>("Microsoft.Maui.Controls.DisplayPrompt", (page, a) =>
        {
            var done = new TaskCompletionSource<string>();
            OpenDialog d = null;
            d = new OpenDialog
            {
                Kind = "prompt", Title = a.Title, Message = a.Message, Value = a.InitialValue ?? "",
                Buttons = new[] { a.Accept, a.Cancel }.Where(b => b != null).ToList(),
                // The cancel button gives null, the accept button the initial value, any other text is typed and accepted.
                Answer = s =>
                {
                    dialogs.Remove(d);
                    done.TrySetResult(a.Cancel != null && Same(s, a.Cancel) ? null : a.Accept != null && Same(s, a.Accept) ? a.InitialValue ?? "" : s);
                    return true;
                },
                Dismiss = () => { dialogs.Remove(d); done.TrySetResult(null); },
            };
            dialogs.Add(d);
            return done.Task;
        });
        return services;
    }

    public static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

    /// <summary>Gives the element and everything under it a handler with the phone's MauiContext.</summary>
    public static void Attach(Element element, IMauiContext context)
    {
        if (element is IView view && element.Handler == null)
        {
            var handler = new PhoneViewHandler();
            handler.SetMauiContext(context);
            element.Handler = handler;
        }
        foreach (var child in Children(element)) Attach(child, context);
    }

    /// <summary>Logical children, plus the pages of a navigation stack and a window's modal pages.</summary>
    public static IEnumerable<Element> Children(Element element)
    {
        IEnumerable<Element> children = ((IElementController)element).LogicalChildren;
        if (element is NavigationPage nav) children = children.Concat(nav.Navigation.NavigationStack);
        if (element is Window window) children = children.Concat(window.Navigation.ModalStack);
        if (element is ViewCell cell && cell.View != null) children = children.Append(cell.View);
        return children.Distinct().ToList();
    }

    /// <summary>Points MainThread at the phone's dispatcher (MainThread has no public setter).</summary>
    public static void BridgeMainThread(IDispatcher dispatcher) =>
        typeof(MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.NonPublic)!
            .Invoke(null, [(Func<bool>)(() => !dispatcher.IsDispatchRequired), (Action<Action>)(a => dispatcher.Dispatch(a))]);
}
