/*
 * Web view renderer that gives pages a custom user agent built from the app build, the OS version
 * and the device model. It also installs a client that injects a page listener and exposes a
 * jsBridge object. When a page dispatches pgWebJourneyCompleted, the listener passes the event
 * type to jsBridge.handleEvent.
 */
using Android.Content;
using Android.Webkit;
using QuaveRa.App.Member.Shared.Services.Platform;
using Xamarin.Forms.Platform.Android;
using WebView = Xamarin.Forms.WebView;

namespace QuaveRa.App.Member.Droid.Renderers
{
    public class PgWebViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// Injected by PgWebViewClient after each load; it forwards only the pgWebJourneyCompleted
        /// event to the bridge.
        /// </summary>
        private const string JavascriptFunction = @"document.addEventListener('pgWebJourneyCompleted', handleEventInApp);
            function handleEventInApp(event)
            {
                jsBridge.handleEvent(event.type);
            }";

        private readonly string _memberAppUserAgent;
        private IAppDeviceService _appDeviceService;
        private string _defaultAgent;

        public PgWebViewRenderer(Context context) : base(context)
        {
            _memberAppUserAgent = $"QuaveRaMemberApp/{AppDeviceService.GetAppBuildId()} (Linux;{AppDeviceService.GetOsVersion()};{AppDeviceService.GetDeviceModel()})";
        }

        public IAppDeviceService AppDeviceService
        {
            // Falls back to a new AppDeviceService each time it is read and none has been set.
            get => _appDeviceService ?? new QuaveRa.App.Common.Droid.Services.AppDeviceService();
            set => _appDeviceService = value;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);

            // The platform's default agent is captured once, on the first element change.
            if (_defaultAgent == null)
            {
                _defaultAgent = Control.Settings.UserAgentString;
            }

            // Only an agent still at the default is replaced, so an agent set anywhere else is
            // kept.
            if (Control.Settings.UserAgentString == _defaultAgent)
            {
                Control.Settings.UserAgentString = _memberAppUserAgent;
            }

            if (e.OldElement != null)
            {
                // The bridge is removed when an element is detached; a fresh one is added below
                // for the new element.
                Control.RemoveJavascriptInterface("jsBridge");
            }

            if (e.NewElement != null)
            {
                // Each new element gets its own client and bridge, and the name "jsBridge" must
                // match the name the script calls.
                Control.SetWebViewClient(new PgWebViewClient(this, $"javascript: {JavascriptFunction}"));
                Control.AddJavascriptInterface(new JSBridge(this), "jsBridge");
            }
        }
    }
}
