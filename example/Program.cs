// The start: what the Android head's MainActivity does (Forms.Init, LoadApplication(new App(initializer))), on the host stand-in.
using System;
using System.IO;
using QuaveRa.Host.Droid;
using QuaveRa.Host.Platform;

namespace QuaveRa.Example
{
    public static class Program
    {
        /// <summary>The app has settled once the screen has not changed for this long (the promo gallery, three images of 4 s, shows no text).</summary>
        private static readonly TimeSpan Settled = TimeSpan.FromSeconds(15);

        private static readonly TimeSpan Longest = TimeSpan.FromMinutes(2);

        public static void Main()
        {
            // The app's private storage, kept between runs as on a phone.
            var dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "QuaveRa.Example");
            HostPlatform.Init(dataFolder);
            HostPlatform.LoadApplication(new QuaveRa.App.Member.Shared.App(new HostInitializer(keepCachesInFiles: true)));

            var started = DateTime.UtcNow;
            var lastChange = started;
            HostPlatform.Screen.Changed += pages =>
            {
                lastChange = DateTime.UtcNow;
                Console.WriteLine($"[{(lastChange - started).TotalSeconds,5:0.0} s]");
                foreach (var page in pages)
                {
                    Console.WriteLine(page);
                }

                Console.WriteLine();
            };
            HostPlatform.MainThread.StartTimer(TimeSpan.FromMilliseconds(500), () =>
            {
                var now = DateTime.UtcNow;
                if (now - lastChange < Settled && now - started < Longest)
                {
                    return true;
                }

                HostPlatform.Quit();
                return false;
            });

            HostPlatform.Run();
        }
    }
}
