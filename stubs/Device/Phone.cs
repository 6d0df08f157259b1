// Stand-in for the phone: the Xamarin.Forms platform services that the Android head supplies
// (main thread, timers, ticker, named sizes, device info, system resources) and the device
// services it registers with DependencyService. The program's start and the tests both use it.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using torvivex.Helper;
using torvivex.ResourceWrapper;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace TorvivexPhone
{
    public static class Phone
    {
        static readonly BlockingCollection<Action> MainQueue = new BlockingCollection<Action>();
        static Thread MainThread;

        public static bool IsMainThread => Thread.CurrentThread == MainThread;

        /// <summary>
        /// Starts the main (UI) thread and installs the platform services; later calls do nothing.
        /// </summary>
        public static void Start()
        {
            lock (MainQueue)
            {
                if (MainThread != null)
                    return;
                MainThread = new Thread(MainLoop) { IsBackground = true, Name = "main" };
                MainThread.Start();
                Device.PlatformServices = new PhonePlatformServices();
                Device.Info = new PhoneDeviceInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, PhoneSystemResources>();
                DependencyService.Register<IIPAddressManager, PhoneIPAddressManager>();
                DependencyService.Register<IConnectiviy, PhoneConnectivity>();
            }
        }

        static void MainLoop()
        {
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
            foreach (Action action in MainQueue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[phone] unhandled on main thread: " + ex);
                }
            }
        }

        public static void BeginInvoke(Action action)
        {
            MainQueue.Add(action);
        }

        /// <summary>
        /// Runs work on the main thread and waits until it and its awaits have finished.
        /// </summary>
        public static void Run(Func<Task> work, int timeoutMs = 30000)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            BeginInvoke(async () =>
            {
                try
                {
                    await work();
                    done.SetResult(true);
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            });
            if (!((IAsyncResult)done.Task).AsyncWaitHandle.WaitOne(timeoutMs)) // Task.Wait would wrap the exception
                throw new TimeoutException("the main thread did not finish in time");
            done.Task.GetAwaiter().GetResult();
        }

        public static void Run(Action work, int timeoutMs = 30000)
        {
            Run(() => { work(); return Task.CompletedTask; }, timeoutMs);
        }

        /// <summary>
        /// Lets the main thread finish what is queued now, e.g. work handed on from a socket.
        /// </summary>
        public static void Flush()
        {
            Run(() => { });
        }

        class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => BeginInvoke(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread)
                    d(state);
                else
                    Run(() => d(state));
            }
        }
    }

    class PhonePlatformServices : IPlatformServices
    {
        static readonly HttpClient Http = new HttpClient();

        public bool IsInvokeRequired => !Phone.IsMainThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light in this stub; the Android head reports the device's dark or light system
        /// setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => Phone.BeginInvoke(action);

        public Ticker CreateTicker() => new PhoneTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: case NamedSize.Caption: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: return 20;
                case NamedSize.Subtitle: return 18;
                case NamedSize.Title: return 22;
                case NamedSize.Header: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Http.GetStreamAsync(uri, cancellationToken);

        /// <summary>
        /// Throws in this stub, where the Android head returns the app's isolated storage.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("the phone stand-in has no isolated storage");

        /// <summary>
        /// Only prints the address here; the Android head starts an activity to open it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine("[phone] open " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Phone.BeginInvoke(() =>
            {
                if (!callback())
                    timer.Dispose();
            }), null, interval, interval);
        }

        public void QuitApplication() => Environment.Exit(0);

        /// <summary>
        /// No renderer measures here: text takes 8 x 20 units a character, other views 40 x 40.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text;
            Size size = text == null ? new Size(40, 40) : new Size(Math.Min(8 * text.Length, widthConstraint), 20);
            return new SizeRequest(size);
        }
    }

    class PhoneTicker : Ticker
    {
        Timer timer;

        protected override void EnableTimer()
        {
            timer = new Timer(_ => Phone.BeginInvoke(() => SendSignals()), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    class PhoneDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// Fixed sizes in this stub; the Android head reads them from the device's display metrics.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    class PhoneSystemResources : ISystemResourcesProvider
    {
        /// <summary>
        /// Empty in this stub; the Android head fills it with the platform's system styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>
    /// This machine's own IPv4 address, as the Android head reads the device's.
    /// </summary>
    class PhoneIPAddressManager : IIPAddressManager
    {
        public string GetIPAddress()
        {
            IPAddress address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            return (address ?? IPAddress.Loopback).ToString();
        }
    }

    /// <summary>
    /// The phone is online: it reaches the server stand-in.
    /// </summary>
    class PhoneConnectivity : IConnectiviy
    {
        public bool IsInternet() => true;
    }
}
