using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared;
using QuaveRa.App.Member.Shared.Views.Welcome.WelcomePage;
using QuaveRa.Host.Droid;
using QuaveRa.Host.Platform;
using Xamarin.Forms;
using Xunit;

namespace QuaveRa.Tests.Start
{
    /// <summary>The app and the host platform are one per process: tests that start the app run one at a time.</summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class AppOnHostCollection
    {
        public const string Name = "App on the host";
    }

    /// <summary>Starts the app as the Android head's MainActivity does, on the host stand-in, with a fresh device; the app of an earlier test ends first.</summary>
    internal sealed class StartedApp
    {
        private readonly MainThreadLoop _mainThread;

        private StartedApp(Application application, MainThreadLoop mainThread)
        {
            Application = application;
            _mainThread = mainThread;
        }

        public Application Application { get; }

        /// <summary>Exceptions that escaped to this app's main loop.</summary>
        public IEnumerable<Exception> UnhandledExceptions => _mainThread.UnhandledExceptions;

        /// <param name="dataFolder">The device's storage of an earlier app, to start the app again on the same device.</param>
        public static async Task<StartedApp> StartAsync(Action<Application> beforeLoad = null, string dataFolder = null)
        {
            HostPlatform.StopApplication();
            HostPlatform.InitOnOwnThread(dataFolder ?? Path.Combine(Path.GetTempPath(), "quavera-tests", Guid.NewGuid().ToString("N")));
            if (dataFolder == null)
            {
                HostDevice.Reset();
            }

            var application = await HostPlatform.MainThread.InvokeAsync(() =>
            {
                var app = new App.Member.Shared.App(new HostInitializer());
                beforeLoad?.Invoke(app);
                HostPlatform.LoadApplication(app);
                return (Application)app;
            });
            return new StartedApp(application, HostPlatform.MainThread);
        }

        /// <summary>The app's process ends (see HostPlatform.StopApplication), unless a later app has ended it already.</summary>
        public void Stop()
        {
            if (HostPlatform.MainThread == _mainThread)
            {
                HostPlatform.StopApplication();
            }
        }
    }

    [Collection(AppOnHostCollection.Name)]
    public class AppStartTests
    {
        [Fact]
        public async Task A_new_user_goes_from_the_loading_page_to_the_welcome_page()
        {
            var appeared = new List<string>();
            await using var steps = await AppSteps.StartAsync(beforeLoad: app => app.PageAppearing += (sender, page) => appeared.Add(page.GetType().Name));
            var screen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is WelcomePage, TimeSpan.FromSeconds(60));

            Assert.Equal("InitialLoadPage", appeared.First());
            var welcome = screen.Last();
            Assert.Contains("Log in", welcome.Texts);
            Assert.Empty(steps.App.UnhandledExceptions);
        }
    }
}
