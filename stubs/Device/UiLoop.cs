// Stands in for the phone's UI thread: its message loop, MAUI's dispatcher on top of it, the
// animation ticker, and the "is the app idle?" rule the phone uses after each command.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Dispatching;

namespace PhoneStandIn;

/// <summary>The UI thread's queue. Callbacks run one at a time on the thread that pumps it.</summary>
public sealed class UiLoop : SynchronizationContext
{
    readonly BlockingCollection<(SendOrPostCallback, object)> _queue = new();
    int _asyncVoidOps, _delayed, _timers;

    public UiLoop(Action<Exception> onError) => OnError = onError;

    public Thread Thread { get; set; }
    public Action<Exception> OnError { get; }

    public override SynchronizationContext CreateCopy() => this;
    public override void Post(SendOrPostCallback d, object state) => _queue.Add((d, state));
    public override void Send(SendOrPostCallback d, object state)
    {
        if (Thread.CurrentThread == Thread) { d(state); return; }
        using var done = new ManualResetEventSlim();
        Post(_ => { try { d(state); } finally { done.Set(); } }, null);
        done.Wait();
    }

    // AsyncVoidMethodBuilder reports each async void method that starts and ends on this context.
    public override void OperationStarted() => Interlocked.Increment(ref _asyncVoidOps);
    public override void OperationCompleted() => Interlocked.Decrement(ref _asyncVoidOps);

    public void AddDelayed() => Interlocked.Increment(ref _delayed);
    public void RemoveDelayed() => Interlocked.Decrement(ref _delayed);
    public void TimerStarted() => Interlocked.Increment(ref _timers);
    public void TimerStopped() => Interlocked.Decrement(ref _timers);

    /// <summary>Runs one queued callback, waiting up to <paramref name="wait"/> for one.</summary>
    public bool RunOne(TimeSpan wait)
    {
        if (!_queue.TryTake(out var item, wait)) return false;
        try { item.Item1(item.Item2); }
        catch (Exception e) { OnError(e); }
        return true;
    }

    /// <summary>
    /// Pumps until the app is idle: nothing queued and nothing pending that will post back soon
    /// (dispatcher delays and running timers, animations, short Task.Delay waits, HTTP requests,
    /// async void methods, the tapped command's task). An open dialog waits for the user, so
    /// async void methods and commands do not count then. Returns false on timeout.
    /// </summary>
    public bool RunUntilIdle(TimeSpan timeout, Func<bool> waitingForUser, Func<bool> extraBusy)
    {
        var clock = Stopwatch.StartNew();
        while (clock.Elapsed < timeout)
        {
            if (RunOne(TimeSpan.Zero)) continue;
            if (!Idle(waitingForUser, extraBusy))
            {
                RunOne(TimeSpan.FromMilliseconds(10));
                continue;
            }
            // Settle: nothing may arrive for 30 ms, and no work may have started meanwhile on the
            // thread pool (HttpClient, for one, starts a request there).
            long poolDone = ThreadPool.CompletedWorkItemCount;
            if (RunOne(TimeSpan.FromMilliseconds(30))) continue;
            if (Idle(waitingForUser, extraBusy) && ThreadPool.PendingWorkItemCount == 0 && ThreadPool.CompletedWorkItemCount == poolDone)
                return true;
        }
        return false;
    }

    bool Idle(Func<bool> waitingForUser, Func<bool> extraBusy)
    {
        bool busy = _delayed > 0 || _timers > 0 || HttpWatch.InFlight > 0 || DelayWatch.PendingDelays() > 0;
        bool mayWaitForUser = _asyncVoidOps > 0 || extraBusy();
        return !busy && (!mayWaitForUser || waitingForUser());
    }
}

public sealed class PhoneDispatcher(UiLoop loop) : IDispatcher
{
    public bool IsDispatchRequired => Thread.CurrentThread != loop.Thread;

    public bool Dispatch(Action action)
    {
        loop.Post(_ => action(), null);
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        loop.AddDelayed();
        _ = Task.Delay(delay).ContinueWith(_ => loop.Post(_ => { loop.RemoveDelayed(); action(); }, null));
        return true;
    }

    public IDispatcherTimer CreateTimer() => new PhoneTimer(loop);
}

/// <summary>One dispatcher for every thread: the phone has a single UI thread.</summary>
public sealed class PhoneDispatcherProvider(IDispatcher dispatcher) : IDispatcherProvider
{
    public IDispatcher GetForCurrentThread() => dispatcher;
}

/// <summary>A dispatcher timer whose ticks run on the loop; a running timer keeps the app busy.</summary>
public sealed class PhoneTimer(UiLoop loop) : IDispatcherTimer
{
    Timer _timer;

    public TimeSpan Interval { get; set; }
    public bool IsRepeating { get; set; } = true;
    public bool IsRunning => _timer != null;
    public event EventHandler Tick;

    public void Start()
    {
        if (_timer != null) return;
        loop.TimerStarted();
        var ms = Math.Max(1, (long)Interval.TotalMilliseconds);
        _timer = new Timer(_ => loop.Post(_ =>
        {
            if (_timer == null) return;
            if (!IsRepeating) Stop();
            Tick?.Invoke(this, EventArgs.Empty);
        }, null), null, ms, IsRepeating ? ms : Timeout.Infinite);
    }

    public void Stop()
    {
        if (_timer == null) return;
        _timer.Dispose();
        _timer = null;
        loop.TimerStopped();
    }
}

/// <summary>Animation frames on the UI loop, every millisecond (the animation manager speeds them up).</summary>
public sealed class LoopTicker(IDispatcher dispatcher) : Ticker
{
    bool _running;

    public override bool IsRunning => _running;

    public override void Start()
    {
        if (_running) return;
        _running = true;
        Next();
    }

    public override void Stop() => _running = false;

    void Next() => dispatcher.DispatchDelayed(TimeSpan.FromMilliseconds(1), () =>
    {
        if (!_running) return;
        Fire?.Invoke();
        if (_running) Next();
    });
}

/// <summary>Counts HTTP requests in flight, from HttpClient's diagnostic events.</summary>
static class HttpWatch
{
    public static int InFlight;

    public static void Install() => _ = Subscription.Value;

    static readonly Lazy<IDisposable> Subscription = new(() => DiagnosticListener.AllListeners.Subscribe(new Listeners()));

    sealed class Listeners : IObserver<DiagnosticListener>
    {
        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(new Events(), name => name.StartsWith("System.Net.Http.HttpRequestOut"));
        }
        public void OnCompleted() { }
        public void OnError(Exception error) { }
    }

    sealed class Events : IObserver<KeyValuePair<string, object>>
    {
        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key.EndsWith(".Start")) Interlocked.Increment(ref InFlight);
            else if (e.Key.EndsWith(".Stop")) Interlocked.Decrement(ref InFlight);
        }
        public void OnCompleted() { }
        public void OnError(Exception error) { }
    }
}

/// <summary>
/// Counts pending Task.Delay waits of up to 10 s (e.g. the splash screen's) that are awaited on the
/// loop, read from the runtime's timer queues: nothing else tells that an awaited delay will post
/// back to the loop. Delays awaited elsewhere in the process (a test host, a server) don't count.
/// </summary>
static class DelayWatch
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    static readonly Type QueueType = typeof(object).Assembly.GetType("System.Threading.TimerQueue");
    static readonly Type TimerType = typeof(object).Assembly.GetType("System.Threading.TimerQueueTimer");
    static readonly PropertyInfo Instances = QueueType?.GetProperty("Instances", Any);
    static readonly PropertyInfo SharedLock = QueueType?.GetProperty("SharedLock", Any);
    static readonly FieldInfo[] Lists = QueueType == null ? [] : [QueueType.GetField("_shortTimers", Any), QueueType.GetField("_longTimers", Any)];
    static readonly FieldInfo Next = TimerType?.GetField("_next", Any), DueTime = TimerType?.GetField("_dueTime", Any),
        State = TimerType?.GetField("_state", Any), Canceled = TimerType?.GetField("_canceled", Any);

    static readonly FieldInfo Continuation = typeof(Task).GetField("m_continuationObject", Any);

    /// <summary>Whether the delay's continuation runs on the loop (an await that captured it).</summary>
    static bool PostsToLoop(Task task)
    {
        var continuation = Continuation?.GetValue(task);
        var continuations = continuation as System.Collections.IEnumerable ?? new[] { continuation };
        foreach (var c in continuations)
            if (c?.GetType().GetField("m_syncContext", Any)?.GetValue(c) is UiLoop)
                return true;
        return Continuation == null;
    }

    public static int PendingDelays()
    {
        if (Instances == null || SharedLock == null || Next == null || DueTime == null || State == null || Canceled == null || Lists.Contains(null))
            return 0;
        int count = 0;
        foreach (var queue in (Array)Instances.GetValue(null))
        {
            using var scope = ((Lock)SharedLock.GetValue(queue)).EnterScope();
            foreach (var list in Lists)
                for (var t = list.GetValue(queue); t != null; t = Next.GetValue(t))
                    if (State.GetValue(t) is Task task && (uint)DueTime.GetValue(t) <= 10_000 && !(bool)Canceled.GetValue(t) && PostsToLoop(task))
                        count++;
        }
        return count;
    }
}
