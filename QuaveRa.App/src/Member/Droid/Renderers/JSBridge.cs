/*
 * Receives handleEvent calls from web view JavaScript and forwards each event name to the
 * renderer's PgWebView element.
 */
using Android.Webkit;
using Java.Interop;
using Java.Lang;
using QuaveRa.App.Common.Controls;

namespace QuaveRa.App.Member.Droid.Renderers
{
    public class JSBridge : Object
    {
        /// <summary>
        /// Held weakly so the bridge does not keep the renderer alive; once the renderer is
        /// collected, incoming events are silently dropped.
        /// </summary>
        readonly System.WeakReference<PgWebViewRenderer> _webViewRenderer;

        public JSBridge(PgWebViewRenderer webViewRenderer)
        {
            _webViewRenderer = new System.WeakReference<PgWebViewRenderer>(webViewRenderer);
        }

        [JavascriptInterface]
        [Export("handleEvent")]
        public void HandleEvent(string name)
        {
            if (_webViewRenderer != null && _webViewRenderer.TryGetTarget(out var webViewRenderer))
            {
                (webViewRenderer.Element as PgWebView)?.RelayJavascriptEvent(name);
            }
        }
    }
}
