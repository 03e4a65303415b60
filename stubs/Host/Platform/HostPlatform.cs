// Stand-in for Xamarin.Forms' Android platform (Forms.Init and FormsAppCompatActivity.LoadApplication): sets the device up and shows the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QuaveRa.Host.Platform
{
    public static class HostPlatform
    {
        private static readonly object Sync = new object();
        private static readonly List<Uri> Opened = new List<Uri>();
        private static CancellationTokenSource _quit = new CancellationTokenSource();

        /// <summary>The main thread of the app started last.</summary>
        public static MainThreadLoop MainThread { get; private set; }

        /// <summary>The app's private storage: Application.Properties, settings files, the isolated store.</summary>
        public static string DataFolder { get; private set; }

        /// <summary>The screen showing the loaded application.</summary>
        public static HostScreen Screen { get; private set; }

        /// <summary>Addresses Device.OpenUri was asked to open, oldest first.</summary>
        public static IReadOnlyList<Uri> OpenedUris
        {
            get
            {
                lock (Opened)
                {
                    return Opened.ToArray();
                }
            }
        }

        /// <summary>
        /// Forms.Init, run on the main thread: the calling thread becomes the main thread, whose loop Run then
        /// runs. Later calls only change the data folder, until StopApplication: then a new app process starts.
        /// </summary>
        public static void Init(string dataFolder) => Init(dataFolder, false);

        /// <summary>
        /// Forms.Init for a host whose own thread must stay free (tests): the main thread is a thread of its own,
        /// whose loop runs until StopApplication. Later calls only change the data folder, until StopApplication:
        /// then a new app process starts, with a main thread of its own.
        /// </summary>
        public static void InitOnOwnThread(string dataFolder) => Init(dataFolder, true);

        private static void Init(string dataFolder, bool ownThread)
        {
            lock (Sync)
            {
                DataFolder = dataFolder;
                Directory.CreateDirectory(dataFolder);
                if (MainThread != null && !MainThread.IsStopped)
                {
                    return;
                }

                if (Screen == null)
                {
                    // DependencyService looks for [Dependency] types once, in the assemblies loaded by then; the
                    // XAML loader's (used by ResourceDictionary Source) must be among them, as after Forms.Init.
                    AppDomain.CurrentDomain.Load(typeof(Xamarin.Forms.Xaml.Extensions).Assembly.GetName());
                    Device.PlatformServices = new HostPlatformServices();
                    Device.Info = new HostDeviceInfo();
                    Device.SetIdiom(TargetIdiom.Phone);
                    Device.SetFlowDirection(FlowDirection.LeftToRight);
                    Device.SetFlags(new List<string>());
                    DependencyService.Register<ISystemResourcesProvider, HostSystemResourcesProvider>();
                    DependencyService.Register<IDeserializer, HostPropertiesDeserializer>();
                    Screen = new HostScreen();
                }

                MainThread = new MainThreadLoop();
                MainThread.Idle += Screen.Update;
                if (ownThread)
                {
                    MainThread.RunOnOwnThread();
                }
                else
                {
                    MainThread.Adopt();
                }
            }
        }

        /// <summary>FormsAppCompatActivity.LoadApplication: shows the application's pages and starts it.</summary>
        public static void LoadApplication(Application application)
        {
            Screen.Show(application);
            application.SendStart();
        }

        /// <summary>Runs the main loop on the calling thread until Quit.</summary>
        public static void Run()
        {
            MainThread.Run(_quit.Token);
            _quit = new CancellationTokenSource();
        }

        public static void Quit() => _quit.Cancel();

        /// <summary>
        /// The app's process ends, as when Android kills it: its main loop stops and drops the work queued or
        /// posted later by the app's code (its timers, awaits and event handlers), and the screen forgets its pages
        /// (no lifecycle call reaches them). A later Init starts a new process.
        /// </summary>
        public static void StopApplication()
        {
            var loop = MainThread;
            if (loop == null || loop.IsStopped)
            {
                return;
            }

            void End()
            {
                Screen.Show(null);
                loop.Stop();
            }

            if (loop.IsMainThread)
            {
                End();
            }
            else
            {
                loop.InvokeAsync(End).Wait(TimeSpan.FromSeconds(30));
                loop.Stop();
            }
        }

        internal static void RecordOpenedUri(Uri uri)
        {
            lock (Opened)
            {
                Opened.Add(uri);
            }
        }
    }
}
