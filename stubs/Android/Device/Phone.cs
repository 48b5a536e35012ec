// Stands in for the Android device: it starts the app as Android would (MainApplication, then the launcher
// MainActivity), runs MAUI's main loop, gives views do-nothing handlers, answers dialogs and provides the Essentials.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using Android.Runtime;
using Dorrimex.Maui;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Networking;

namespace DeviceHost;

public sealed partial class Phone : IDisposable
{
    readonly MainLoop loop;
    IMauiContext context = null!;

    /// <summary>Dialogs (alerts, action sheets, prompts) waiting for an answer, oldest first.</summary>
    public List<Dialog> Dialogs { get; } = new();

    /// <summary>What the phone did outside the app (shared, opened) and crashes, since the last screen.</summary>
    public List<string> Log { get; } = new();

    public Window Window { get; private set; } = null!;

    public Phone()
    {
        // A phone has a locale: the app's, for the main loop and the thread pool alike.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(Dorrimex.Maui.Resources.Strings.AppResources.CultureApp);
        loop = new MainLoop(this);
        DispatcherProvider.SetCurrent(loop);
        Essentials.Set(this);
        DependencyService.RegisterSingleton<IFontNamedSizeService>(new FontSizes());
        Run(Launch);
        Settle();
    }

    // Android starts the app: MainApplication, then the launcher MainActivity and its window.
    void Launch()
    {
        var application = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
        application.OnCreate();
        context = new MauiContext(new Services(application.Services, this));
        ((Element)application.Application).Handler = new NullHandler(context);
        var activity = new MainActivity();
        activity.OnCreate(context);
        Window = (Window)activity.Window!;
        Window.Handler = new NullHandler(context);
        IWindow w = Window;
        w.Created();
        w.Activated();
        w.Resumed();
    }

    /// <summary>The page on top: the last modal page, else the Shell's current page.</summary>
    public Page Page => Run(Top);

    Page Top() => Window.Navigation.ModalStack.LastOrDefault() ?? (Window.Page is Shell shell ? shell.CurrentPage : Window.Page)!;

    /// <summary>Runs code on the main loop and waits for its result.</summary>
    public T Run<T>(Func<T> f)
    {
        if (loop.IsCurrent)
            return f();
        var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        loop.Dispatch(() => { try { done.SetResult(f()); } catch (Exception ex) { done.SetException(ex); } });
        return done.Task.GetAwaiter().GetResult();
    }

    public void Run(Action a) => Run(() => { a(); return 0; });

    /// <summary>Waits until the main loop has nothing to do and no web request is under way.</summary>
    public void Settle(int timeoutMs = 30000)
    {
        var sw = Stopwatch.StartNew();
        while (!loop.Quiet(50) && sw.ElapsedMilliseconds < timeoutMs)
            Thread.Sleep(10);
        if (sw.ElapsedMilliseconds >= timeoutMs)
            lock (Log) Log.Add("! the screen did not settle");
    }

    public void Dispose() => loop.Stop();

    // Gives the window's pages and every view they show a handler, as the platform does when it draws them.
    void Attach()
    {
        if (Window is null)
            return;
        foreach (var page in Window.Navigation.ModalStack.Prepend(Window.Page))
            Attach(page);
        Attach(CommunityToolkit.Maui.Views.Popup.Current);
    }

    void Attach(Element? e)
    {
        if (e is null)
            return;
        if (e.Handler is null && e is VisualElement)
            e.Handler = new NullHandler(context);
        if (e is Shell shell)
        {
            (shell.CurrentItem?.CurrentItem?.CurrentItem as IShellContentController)?.GetOrCreateContent();
            Attach(shell.CurrentPage);
            if (shell.FlyoutBehavior != FlyoutBehavior.Disabled)
                Attach(shell.FlyoutFooter as Element);
            return;
        }
        foreach (var child in ((IVisualTreeElement)e).GetVisualChildren())
            Attach(child as Element);
    }

    Task<bool> Alert(Page page, AlertArguments a) =>
        Ask(new Dialog("alert", a.Title, a.Message, new[] { a.Accept, a.Cancel }.Where(b => b != null).ToArray()!, null))
            .ContinueWith(t => a.Accept != null && t.Result == a.Accept, TaskContinuationOptions.ExecuteSynchronously);

    Task<string?> ActionSheet(Page page, ActionSheetArguments a) =>
        Ask(new Dialog("actions", a.Title, null, a.Buttons.Append(a.Destruction).Append(a.Cancel).Where(b => b != null).ToArray()!, null));

    Task<string?> Prompt(Page page, PromptArguments a) =>
        Ask(new Dialog("prompt", a.Title, a.Message, new[] { a.Accept, a.Cancel }, a.InitialValue ?? ""));

    Task<string?> Ask(Dialog d)
    {
        Dialogs.Add(d);
        return d.Answer.Task;
    }

    /// <summary>Answers the oldest open dialog: with a button's text, or for a prompt with the text typed (its cancel button gives null).</summary>
    public void Answer(string text) => Run(() =>
    {
        var d = Dialogs.FirstOrDefault() ?? throw new InvalidOperationException("no dialog is open");
        string? answer = d.Buttons.FirstOrDefault(b => string.Equals(b, text, StringComparison.OrdinalIgnoreCase));
        if (d.Kind == "prompt")
            answer = answer == d.Buttons[1] ? null : answer == d.Buttons[0] ? d.Input : text;
        else if (answer is null)
            throw new InvalidOperationException($"the dialog has no button '{text}'");
        Dialogs.Remove(d);
        d.Answer.SetResult(answer);
    });

    public sealed record Dialog(string Kind, string? Title, string? Message, string[] Buttons, string? Input)
    {
        internal TaskCompletionSource<string?> Answer { get; } = new();
    }

    // The main loop: one thread, the app's SynchronizationContext and MAUI's dispatcher.
    sealed class MainLoop : SynchronizationContext, IDispatcher, IDispatcherProvider
    {
        readonly BlockingCollection<Action> queue = new();
        readonly Thread thread;
        readonly Phone phone;
        readonly Stopwatch clock = Stopwatch.StartNew();
        long lastWork;
        int pending; // work queued or running on the loop
        int operations;
        static int requests;

        // Counts the web requests under way in the process (HttpClient's diagnostic events).
        static MainLoop() => DiagnosticListener.AllListeners.Subscribe(new Observer<DiagnosticListener>(l =>
        {
            if (l.Name == "HttpHandlerDiagnosticListener")
                l.Subscribe(new Observer<KeyValuePair<string, object?>>(e =>
                {
                    if (e.Key.EndsWith(".Start")) Interlocked.Increment(ref requests);
                    else if (e.Key.EndsWith(".Stop")) Interlocked.Decrement(ref requests);
                }), (_, _, _) => true);
        }));

        public MainLoop(Phone phone)
        {
            this.phone = phone;
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == thread;

        // Nothing queued or running, no web request under way, and every async handler done or waiting for the person.
        public bool Quiet(int ms) => Volatile.Read(ref pending) == 0 && requests <= 0 && clock.ElapsedMilliseconds - lastWork >= ms
            && (operations <= 0 || phone.Dialogs.Count > 0 || CommunityToolkit.Maui.Views.Popup.Current != null);

        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref operations);
            lastWork = clock.ElapsedMilliseconds;
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                if (!queue.TryTake(out var work))
                {
                    Interlocked.Increment(ref pending);
                    Do(phone.Attach);
                    Interlocked.Decrement(ref pending);
                    if (!queue.TryTake(out work, Timeout.Infinite))
                        return;
                }
                Do(work);
                Interlocked.Decrement(ref pending);
            }
        }

        void Do(Action work)
        {
            try { work(); }
            catch (Exception ex) { lock (phone.Log) phone.Log.Add("crash: " + string.Join("\n", ex.ToString().Split('\n').Take(3))); }
            lastWork = clock.ElapsedMilliseconds;
        }

        public void Stop() => queue.CompleteAdding();

        public override void Post(SendOrPostCallback d, object? state) => Dispatch(() => d(state));

        public override void Send(SendOrPostCallback d, object? state) => phone.Run(() => d(state));

        public bool IsDispatchRequired => !IsCurrent;

        public bool Dispatch(Action action)
        {
            lastWork = clock.ElapsedMilliseconds;
            Interlocked.Increment(ref pending);
            if (!queue.IsAddingCompleted && queue.TryAdd(action))
                return true;
            Interlocked.Decrement(ref pending);
            return false;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => Dispatch(action));
            return true;
        }

        public IDispatcherTimer CreateTimer() => new Timer(this);

        public IDispatcher GetForCurrentThread() => this;
    }

    sealed class Timer(IDispatcher dispatcher) : IDispatcherTimer
    {
        System.Threading.Timer? timer;
        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => timer != null;
        public event EventHandler? Tick;
        public void Start() => timer ??= new System.Threading.Timer(_ => dispatcher.Dispatch(() =>
        {
            if (!IsRepeating) Stop();
            Tick?.Invoke(this, EventArgs.Empty);
        }), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
        public void Stop() { timer?.Dispose(); timer = null; }
    }

    sealed class Observer<T>(Action<T> next) : IObserver<T>
    {
        public void OnCompleted() { }
        public void OnError(Exception error) { }
        public void OnNext(T value) => next(value);
    }

    // A handler that draws nothing: it only makes MAUI treat its view as being on screen.
    sealed class NullHandler(IMauiContext context) : IViewHandler
    {
        public IElement? VirtualView { get; private set; }
        IView? IViewHandler.VirtualView => VirtualView as IView;
        /// <summary>
        /// PlatformView and ContainerView are always null and no native view is created, unlike
        /// MAUI's own handlers, which create and hold a platform view.
        /// </summary>
        public object? PlatformView => null;
        public IMauiContext? MauiContext { get; private set; } = context;
        public bool HasContainer { get; set; }
        public object? ContainerView => null;
        public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;
        public void SetVirtualView(IElement view) => VirtualView = view;
        /// <summary>
        /// Property and command updates are ignored here, whereas MAUI's handlers map them onto the
        /// native view.
        /// </summary>
        public void UpdateValue(string property) { }
        public void Invoke(string command, object? args = null) { }
        public void DisconnectHandler() => VirtualView = null;
        /// <summary>
        /// Every view measures as zero-sized in this stub, while MAUI's handlers measure the native
        /// view.
        /// </summary>
        public Size GetDesiredSize(double widthConstraint, double heightConstraint) => Size.Zero;
        public void PlatformArrange(Rect frame) { }
    }

    // Android's named font sizes, which XAML's FontSize="Large" and the like look up.
    sealed class FontSizes : IFontNamedSizeService
    {
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10, NamedSize.Medium => 17, NamedSize.Large => 22, NamedSize.Body or NamedSize.Subtitle => 16,
            NamedSize.Caption => 12, NamedSize.Title => 24, NamedSize.Header => 96, _ => 14,
        };
    }

    // The app's services plus the keyed dialog hooks MAUI's AlertManager looks for.
    sealed class Services(IServiceProvider app, Phone phone) : IKeyedServiceProvider
    {
        public object? GetService(Type serviceType) => app.GetService(serviceType);

        public object? GetKeyedService(Type serviceType, object? serviceKey) => serviceKey switch
        {
            "Microsoft.Maui.Controls.DisplayAlert" => (Func<Page, AlertArguments, Task<bool>>)phone.Alert,
            "Microsoft.Maui.Controls.DisplayActionSheet" => (Func<Page, ActionSheetArguments, Task<string?>>)phone.ActionSheet,
            "Microsoft.Maui.Controls.DisplayPrompt" => (Func<Page, PromptArguments, Task<string?>>)phone.Prompt,
            _ => (app as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey),
        };

        public object GetRequiredKeyedService(Type serviceType, object? serviceKey) =>
            GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"no service {serviceType} '{serviceKey}'");
    }

    // The Essentials the app calls, given through MAUI's internal setters (the plain net10.0 build only throws).
    sealed class Essentials(Phone phone) : IPreferences, ISecureStorage, IFileSystem, IShare, ILauncher, IConnectivity, IDeviceInfo, IDeviceDisplay
    {
        /// <summary>
        /// Preferences live only in memory for this Phone and are lost when it is disposed, unlike
        /// MAUI on Android, which stores them in SharedPreferences.
        /// </summary>
        readonly Dictionary<(string?, string), object?> preferences = new();
        /// <summary>
        /// Secure storage is a plain in-memory dictionary here, while MAUI on Android encrypts the
        /// values and keeps them on the device.
        /// </summary>
        readonly Dictionary<string, string> secure = new();
        static readonly string root = Path.Combine(Path.GetTempPath(), "dorrimex-device");

        public static void Set(Phone phone)
        {
            var e = new Essentials(phone);
            foreach (var (type, setter) in new[] { (typeof(Preferences), "SetDefault"), (typeof(SecureStorage), "SetDefault"), (typeof(FileSystem), "SetCurrent"),
                (typeof(Share), "SetDefault"), (typeof(Launcher), "SetDefault"), (typeof(Connectivity), "SetCurrent"),
                (typeof(DeviceInfo), "SetCurrent"), (typeof(DeviceDisplay), "SetCurrent") })
                type.GetMethod(setter, BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, new object[] { e });
        }

        void Say(string what) { lock (phone.Log) phone.Log.Add(what); }

        public bool ContainsKey(string key, string? sharedName) { lock (preferences) return preferences.ContainsKey((sharedName, key)); }
        public void Remove(string key, string? sharedName) { lock (preferences) preferences.Remove((sharedName, key)); }
        public void Clear(string? sharedName) { lock (preferences) foreach (var k in preferences.Keys.Where(k => k.Item1 == sharedName).ToList()) preferences.Remove(k); }
        public void Set<T>(string key, T value, string? sharedName) { lock (preferences) preferences[(sharedName, key)] = value; }
        public T Get<T>(string key, T defaultValue, string? sharedName) { lock (preferences) return preferences.TryGetValue((sharedName, key), out var v) && v is T t ? t : defaultValue; }

        public Task<string?> GetAsync(string key) { lock (secure) return Task.FromResult(secure.GetValueOrDefault(key)); }
        public Task SetAsync(string key, string value) { lock (secure) secure[key] = value; return Task.CompletedTask; }
        public bool Remove(string key) { lock (secure) return secure.Remove(key); }
        public void RemoveAll() { lock (secure) secure.Clear(); }

        public string CacheDirectory => Directory.CreateDirectory(Path.Combine(root, "cache")).FullName;
        public string AppDataDirectory => Directory.CreateDirectory(Path.Combine(root, "data")).FullName;
        public Task<Stream> OpenAppPackageFileAsync(string filename) => Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));
        public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));

        /// <summary>
        /// Sharing only writes a line to Log and completes at once, while MAUI on Android opens the
        /// system share sheet.
        /// </summary>
        public Task RequestAsync(ShareTextRequest request) { Say($"share: {request.Title} {request.Text} {request.Uri}"); return Task.CompletedTask; }
        public Task RequestAsync(ShareFileRequest request) { Say($"share: {request.Title} {request.File?.FullPath}"); return Task.CompletedTask; }
        public Task RequestAsync(ShareMultipleFilesRequest request) { Say($"share: {request.Title} {string.Join(" ", request.Files?.Select(f => f.FullPath) ?? [])}"); return Task.CompletedTask; }

        /// <summary>
        /// This always answers true, unlike MAUI, which asks Android whether any app can handle the
        /// URI.
        /// </summary>
        public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);
        public Task<bool> OpenAsync(Uri uri) { Say($"open: {uri}"); return Task.FromResult(true); }
        public Task<bool> OpenAsync(OpenFileRequest request) { Say($"open: {request.File?.FullPath}"); return Task.FromResult(true); }
        public Task<bool> TryOpenAsync(Uri uri) => OpenAsync(uri);

        public IEnumerable<ConnectionProfile> ConnectionProfiles => new[] { ConnectionProfile.WiFi };
        /// <summary>
        /// Network access is fixed at internet over WiFi, whatever the host's real connection, and
        /// the change event never fires.
        /// </summary>
        public NetworkAccess NetworkAccess => NetworkAccess.Internet;
        public event EventHandler<ConnectivityChangedEventArgs>? ConnectivityChanged { add { } remove { } }

        public string Model => "Device";
        public string Manufacturer => "Dorrimex";
        public string Name => "phone";
        public string VersionString => "16";
        public Version Version => new(16, 0);
        public DevicePlatform Platform => DevicePlatform.Android;
        public DeviceIdiom Idiom => DeviceIdiom.Phone;
        public DeviceType DeviceType => DeviceType.Virtual;

        public bool KeepScreenOn { get; set; }
        /// <summary>
        /// The display is fixed in portrait, and its change event is never raised.
        /// </summary>
        public DisplayInfo MainDisplayInfo => new(1080, 2400, 2.625, DisplayOrientation.Portrait, DisplayRotation.Rotation0, 60);
        public event EventHandler<DisplayInfoChangedEventArgs>? MainDisplayInfoChanged { add { } remove { } }
    }
}
