using System;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using Prism;
using Prism.DryIoc;
using Prism.Events;
using Prism.Ioc;
using QuaveRa.Api.Gateway;
using QuaveRa.Api.Gateway.Configuration.V2;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Brand.Resources.XamlResources;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Services.Tracking.Performance;
using QuaveRa.Training.Api.Gateway;
using Rg.Plugins.Popup;
using Rg.Plugins.Popup.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared
{
    /// <summary>
    /// The shared application. The platform head creates it with its initializer; Prism's base constructor
    /// then runs the platform's registrations, RegisterTypes and OnInitialized, so the container exists once
    /// the constructor returns.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : PrismApplication
    {
        private const string InitialLoadPage = "/InitialLoadPage";

        /// <summary>
        /// XamlC resolves the XAML's http://sharpnado.com namespace only in a package that this code references, the
        /// runtime XAML loader only in a loaded one: the static constructor loads it before any XAML is read.
        /// </summary>
        private static readonly Type ShadowsPackage;

        static App() => ShadowsPackage = typeof(Sharpnado.Shades.Shadows);

        public App(IPlatformInitializer initializer) : base(initializer)
        {
        }

        /// <summary>
        /// The gateways first, then the app's configuration last, so that its registrations (brand header,
        /// response processors) replace the gateways' defaults under the same key.
        /// </summary>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            var trackingId = PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.AppRegisterDependencies);
            var registrar = new PrismDependencyRegistrar(containerRegistry);
            new ClientDependencyConfiguration(registrar).RegisterDependencies();
            new ClientDependencyConfigurationV2(registrar).RegisterDependencies();
            new TrainingClientDependencyConfiguration(registrar).RegisterDependencies();
            new MemberAppDependencyConfiguration(registrar).RegisterDependencies();
            containerRegistry.RegisterInstance<IPopupNavigation>(PopupNavigation.Instance);

            // The XAML (markup extensions, converters) resolves services through this, so it is set
            // before App.xaml loads.
            ContainerProvider.Container = Container;
            PerformanceTracker.Instance.RecordEventEnd(trackingId);
        }

        protected override async void OnInitialized()
        {
            var trackingId = PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.AppLaunchSetCulture);
            var cultureService = Container.Resolve<ICultureService>();
            cultureService.SetCultureToPreferredCulture();
            PerformanceTracker.Instance.RecordEventEnd(trackingId);

            trackingId = PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.AppConfigureNodaTime);
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings().ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
            PerformanceTracker.Instance.RecordEventEnd(trackingId);

            // The Syncfusion licence key is not part of the source, so no licence is registered
            // (AppRegisterSyncFusionLicence).


            trackingId = PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.AppInitializeComponent);
            InitializeComponent();
            // Both dictionaries hold the same font-name keys; the one merged last wins.
            var isArabic = cultureService.CurrentCulture.TwoLetterISOLanguageName == "ar";
            Resources.MergedDictionaries.Add(isArabic ? (ResourceDictionary)new FontNames_AR() : new FontNames_EN());
            PerformanceTracker.Instance.RecordEventEnd(trackingId);

            trackingId = PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.AppSubscribeToNavigateToInitialLoadingPageEvent);
            Container.Resolve<IEventAggregator>()
                     .GetEvent<NavigateToInitialLoadingPageEvent>()
                     .Subscribe(NavigateToInitialLoadPage, ThreadOption.UIThread, true);
            PerformanceTracker.Instance.RecordEventEnd(trackingId);

            await NavigationService.NavigateAsync(InitialLoadPage);
        }

        protected override void OnStart()
        {
            var trackingId = PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.AppOnStart);
            var appCenterTrackingId = PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.AppCenterTracking);
            var appCenter = Container.Resolve<IAppConfiguration>().AppCenter;
            var appSecret = Device.RuntimePlatform == Device.iOS ? appCenter?.Ios?.AppSecret : appCenter?.Android?.AppSecret;
            AppCenter.Start(appSecret, typeof(Analytics), typeof(Crashes));
            Container.Resolve<ITrackingAppCenterService>().SetUserSelectedGroupBrandProvider(Container.Resolve<IUserSelectedGroupBrandProvider>());
            PerformanceTracker.Instance.RecordEventEnd(appCenterTrackingId);
            PerformanceTracker.Instance.RecordEventEnd(trackingId);
        }

        /// <summary>A deep link or push opened while the app runs: back to the loading page, which acts on the stored parameters.</summary>
        private async void NavigateToInitialLoadPage()
        {
            await NavigationService.NavigateAsync(InitialLoadPage);
        }
    }
}
