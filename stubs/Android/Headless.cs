// Stands in for the Xamarin.Forms Android platform that Forms.Init and LoadApplication install:
// platform services, system resources, device info, the renderer registry, permissions, alerts
// and action sheets, and the page lifecycle. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Permissions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace StandIn.Android
{
    internal static class Headless
    {
        static readonly object Subscriber = new object();
        static readonly HashSet<NavigationPage> Hooked = new HashSet<NavigationPage>();
        static bool _subscribed;

        /// <summary>Forms.Init: steps 1-6; the subscriptions are made once.</summary>
        public static void Init(global::Android.Content.Context context)
        {
            Device.PlatformServices = new PlatformServices(context);
            if (!_subscribed)
            {
                _subscribed = true;
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
                MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName, (page, args) =>
                {
                    Records.Alerts.Add((page, args.Title, args.Message, args.Accept, args.Cancel));
                    // Answered at once from AlertAnswers by title, where Android shows a dialog
                    // and waits for the user to tap a button.
                    args.SetResult(DeviceState.AlertAnswers.TryGetValue(args.Title ?? "", out var answer) && answer);
                });
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName, (page, args) =>
                {
                    Records.ActionSheets.Add((page, args.Title, args.Cancel, args.Destruction, args.Buttons?.ToArray()));
                    // Answered at once from ActionSheetAnswers, or with the cancel text, instead
                    // of waiting for the user's choice.
                    args.SetResult(DeviceState.ActionSheetAnswers.TryGetValue(args.Title ?? "", out var answer) ? answer : args.Cancel);
                });
            }
            Device.Info = new Info();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            CrossPermissions.Current = PermissionsImplementation.Current;
            var version = DeviceState.VersionName;
            if (version != null)
                Plugin.DeviceInfo.CrossDeviceInfo.Current.AppVersion = version;
        }

        /// <summary>LoadApplication: pages become platform-enabled as they become current.</summary>
        public static void Start(Application app)
        {
            Application.Current = app;
            app.ModalPushed += (s, e) =>
            {
                var stack = app.MainPage.Navigation.ModalStack;
                Disappear(stack.Count > 1 ? stack[stack.Count - 2] : app.MainPage);
                Enable(e.Modal);
                Appear(e.Modal);
            };
            app.ModalPopped += (s, e) =>
            {
                Disappear(e.Modal);
                var top = app.MainPage.Navigation.ModalStack.LastOrDefault() ?? app.MainPage;
                Enable(top);
                Appear(top);
            };
            app.PropertyChanging += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage) && app.MainPage != null)
                    Disappear(app.MainPage);
            };
            app.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage) && app.MainPage != null)
                {
                    Enable(app.MainPage);
                    Appear(app.MainPage);
                }
            };
            Enable(app.MainPage);
            app.SendStart();
            Appear(app.MainPage);
        }

        static void Appear(Page page) => ((IPageController)page)?.SendAppearing();
        static void Disappear(Page page) => ((IPageController)page)?.SendDisappearing();

        /// <summary>
        /// Sets IsPlatformEnabled on the page and its current page; a navigation page is followed,
        /// and its pops complete after the caller's synchronous code.
        /// </summary>
        static void Enable(Page page)
        {
            if (page == null)
                return;
            page.IsPlatformEnabled = true;
            if (page is NavigationPage nav && Hooked.Add(nav))
            {
                nav.Pushed += (s, e) =>
                {
                    var stack = nav.Navigation.NavigationStack;
                    Disappear(stack.Count > 1 ? stack[stack.Count - 2] : null);
                    Enable(e.Page);
                    Appear(e.Page);
                };
                nav.Popped += (s, e) => Returned(nav, e.Page);
                nav.PoppedToRoot += (s, e) => Returned(nav, e.Page);
                ((INavigationPageController)nav).PopRequested += (s, e) => e.Task = Task.Delay(20).ContinueWith(t => true, TaskScheduler.Default);
            }
            if (page is IPageContainer<Page> container)
                Enable(container.CurrentPage);
        }

        static void Returned(NavigationPage nav, Page left)
        {
            Disappear(left);
            Enable(nav.CurrentPage);
            Appear(nav.CurrentPage);
        }

        class Info : DeviceInfo
        {
            static global::Android.Util.DisplayMetrics M => DeviceState.DisplayMetrics;
            public override Size PixelScreenSize => new Size(M.WidthPixels, M.HeightPixels);
            public override Size ScaledScreenSize => new Size(M.WidthPixels / M.Density, M.HeightPixels / M.Density);
            public override double ScalingFactor => M.Density;
        }

        /// <summary>
        /// Hands out an empty dictionary, where the Android platform supplies the Device.Styles
        /// entries.
        /// </summary>
        class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        /// <summary>
        /// Never ticks, so Forms animations get no frames, unlike the Android ticker, which runs on
        /// the display's frame callbacks.
        /// </summary>
        class NoTicker : Ticker
        {
            protected override void EnableTimer()
            {
            }

            protected override void DisableTimer()
            {
            }
        }

        /// <summary>The app's isolated storage (UriImageSource keeps its cache there): a temp folder.</summary>
        class IsolatedStorage : IIsolatedStorageFile
        {
            static readonly string Root = Path.Combine(Path.GetTempPath(), "StandIn.Android", "isolated");

            static string Full(string path) => Path.Combine(Root, path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(File.Open(Full(path), mode, access));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
        }

        class PlatformServices : IPlatformServices
        {
            readonly Assembly _app;

            public PlatformServices(global::Android.Content.Context context)
            {
                var assembly = context?.GetType().Assembly;
                _app = assembly == null || assembly == typeof(Headless).Assembly ? Assembly.GetEntryAssembly() : assembly;
            }

            public bool IsInvokeRequired => false;
            public string RuntimePlatform => Device.Android;
            public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

            /// <summary>
            /// Runs the action inline on the caller's thread; Android posts it to the main looper.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => action();
            public Ticker CreateTicker() => new NoTicker();
            /// <summary>
            /// Only recorded, not scheduled: the callback runs when Host.FireTimers is called.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback) => Records.Timers.Add((interval, callback));
            /// <summary>
            /// Recorded instead of starting a view activity for the URI.
            /// </summary>
            public void OpenUriAction(Uri uri) => Records.OpenedUris.Add(uri);

            /// <summary>The app assembly and what it references, transitively, then all loaded ones.</summary>
            public Assembly[] GetAssemblies()
            {
                var found = new List<Assembly>();
                var queue = new Queue<Assembly>();
                if (_app != null)
                    queue.Enqueue(_app);
                while (queue.Count > 0)
                {
                    var assembly = queue.Dequeue();
                    if (found.Contains(assembly))
                        continue;
                    found.Add(assembly);
                    foreach (var name in assembly.GetReferencedAssemblies().Where(n => !n.Name.StartsWith("System") && !n.Name.StartsWith("Microsoft")))
                    {
                        try { queue.Enqueue(Assembly.Load(name)); } catch (Exception) { }
                    }
                }
                return found.Union(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)).ToArray();
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    case NamedSize.Body: return 16;
                    case NamedSize.Caption: return 12;
                    case NamedSize.Header: return 96;
                    case NamedSize.Title: return 24;
                    case NamedSize.Subtitle: return 16;
                    default: return 14;
                }
            }

            /// <summary>
            /// Both hashes give null here, where Android returns a hex digest of the input.
            /// </summary>
            public string GetHash(string input) => null;
            public string GetMD5Hash(string input) => null;
            public Color GetNamedColor(string name) => default(Color);
            /// <summary>
            /// Always gives a null stream instead of downloading the URI.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(null);
            public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStorage();
            public void QuitApplication() { }
            /// <summary>
            /// A zero SizeRequest, where Android measures the view's renderer.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => default(SizeRequest);
        }
    }
}
