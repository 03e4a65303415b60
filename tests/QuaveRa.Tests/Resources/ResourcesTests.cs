/*
 * Starts the app on its welcome page, then checks two things against the app's own container: that
 * a set of registered pages can be created, and that the brand's JSON config files in the source
 * tree match what the app's providers return. Each test collects every mismatch or failure before
 * asserting. Each test ends by checking that the started app recorded no unhandled exceptions. The
 * started app is disposed when each test method returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Prism.Ioc;
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Member.Shared.FeatureSwitchDefaults.Builders;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.PremiumBenefits;
using QuaveRa.App.Member.Shared.Providers.WelcomeBenefits;
using QuaveRa.Host.Platform;
using QuaveRa.Tests.Start;
using QuaveRa.Tests.Views;
using Xamarin.Forms;
using Xunit;

namespace QuaveRa.Tests.Resources
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these never run alongside other
    /// tests that also start the app on the host.
    /// </summary>
    [Collection(AppOnHostCollection.Name)]
    public class ResourcesTests
    {
        /// <summary>
        /// CallerFilePath fills in the compile-time path of this source file, so callers pass no
        /// argument. Three ".." steps climb from the Resources folder to the repository root, then
        /// into the brand project's Config folder. The files are read from the source tree, not
        /// from build output.
        /// </summary>
        private static string ConfigFolder([CallerFilePath] string thisFile = null)
            => Path.Combine(Path.GetDirectoryName(thisFile), "..", "..", "..", "QuaveRa.App.Member.Shared.Brand", "src", "Resources", "Config");

        /// <summary>A few registered pages per area: creating one runs its InitializeComponent, which throws on a
        /// missing StaticResource key or a type the XAML cannot create.</summary>
        [Fact]
        public async Task Registered_pages_of_every_area_are_created_with_the_apps_resources()
        {
            // Each name must match exactly one page type's simple name. A typo makes Single throw
            // inside the try below, so it is reported as that page's failure rather than aborting
            // the loop.
            var pageNames = new[]
            {
                "WelcomePage", "MemberLoginPage", "HomeTabPage", "MemberAccountPage", "PremiumBenefitsPage",
                "BookingsTabPage", "ActivityDetailsPage", "DigitalClassesPage", "TrainingTabPage", "TrainingPlansExercisePage",
                "IndividualWorkoutsPage", "SessionsTabPage", "PersonalTrainerDetailsPage", "StreaksMilestonePage", "FeedbackPage", "MemberGymListPage",
            };
            await using var started = await ViewTestHelpers.StartOnWelcomePageAsync();
            // All Page subclasses in the shared app assembly, found by reflection and later
            // matched by Name only, without namespace.
            var pageTypes = typeof(QuaveRa.App.Member.Shared.App).Assembly.GetTypes().Where(type => typeof(Page).IsAssignableFrom(type)).ToList();

            // The whole query, including ToList, runs inside the main-thread call. Without ToList
            // the deferred Select would run later on the test thread, outside InvokeAsync.
            var failures = await HostPlatform.MainThread.InvokeAsync(() => pageNames
                .Select(name =>
                {
                    try
                    {
                        // The created page is discarded; only whether construction throws matters.
                        ContainerProvider.Container.Resolve(pageTypes.Single(type => type.Name == name));
                        return null;
                    }
                    catch (Exception e)
                    {
                        // GetBaseException reaches the innermost error, so a XAML failure wrapped
                        // by the container reports its own message, giving "HomeTabPage:
                        // <message>".
                        return $"{name}: {e.GetBaseException().Message}";
                    }
                })
                .Where(failure => failure != null)
                .ToList());

            // Because failures are gathered first, one run lists every broken page instead of
            // stopping at the first.
            Assert.Empty(failures);
            Assert.Empty(started.App.UnhandledExceptions);
        }

        [Fact]
        public async Task The_shipped_json_configs_are_read_by_the_apps_providers()
        {
            await using var started = await ViewTestHelpers.StartOnWelcomePageAsync();
            var container = ContainerProvider.Container;
            // The three providers are resolved on the main thread, returned as one tuple and
            // deconstructed.
            var (dashboard, welcome, premium) = await HostPlatform.MainThread.InvokeAsync(() => (
                container.Resolve<IDashboardConfigProvider>(),
                container.Resolve<IWelcomeBenefitsProvider>(),
                container.Resolve<IPremiumBenefitProvider>()));

            // Every property of the file's TileOrder object must name a property of the TileOrder
            // type. An unknown name makes GetProperty return null and the test throw. For an entry
            // whose value is 3, the same-named property of the loaded config must read 3.
            var tileOrder = JObject.Parse(File.ReadAllText(Path.Combine(ConfigFolder(), "Dashboard.json")))["TileOrder"];
            foreach (var tile in ((JObject)tileOrder).Properties())
            {
                Assert.Equal((int)tile.Value, typeof(TileOrder).GetProperty(tile.Name).GetValue(dashboard.Config.TileOrder));
            }

            // Assert.Equal on sequences checks count and order, so the provider must keep every id
            // in file order.
            var welcomeIds = JArray.Parse(File.ReadAllText(Path.Combine(ConfigFolder(), "WelcomeBenefits.json"))).Select(b => (string)b["Id"]);
            Assert.Equal(welcomeIds, welcome.Benefits.Select(b => b.Id));
            Assert.DoesNotContain(welcome.Benefits, b => b.Title.StartsWith("!!") || b.Description.StartsWith("!!"));

            // Distinct collapses repeated ids, so an id listed twice in the file is expected once
            // from the provider.
            var premiumIds = JArray.Parse(File.ReadAllText(Path.Combine(ConfigFolder(), "PremiumBenefits.json"))).Select(b => (string)b["Id"]).Distinct();
            Assert.Equal(premiumIds, premium.Benefits.Select(b => b.Id));

            // Binding fails on a key of the shipped feature file that the defaults do not hold.
            Assert.NotNull(container.Resolve<IFeatureSwitchDefaultsBuilder>().Build());
            Assert.Empty(started.App.UnhandledExceptions);
        }
    }
}
