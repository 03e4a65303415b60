/*
 * Web view client that runs a given script after each page finishes loading. It ignores
 * ObjectDisposedException thrown while the base reports a load error.
 */
using Android.Webkit;
using System;
using Xamarin.Forms.Platform.Android;

namespace QuaveRa.App.Member.Droid.Renderers
{
    public class PgWebViewClient : FormsWebViewClient
    {
        private readonly string _javascript;

        public PgWebViewClient(PgWebViewRenderer renderer, string javascript) : base(renderer)
        {
            _javascript = javascript;
        }

        /// <summary>
        /// Used by the Xamarin.Android runtime to wrap an existing Java instance from its JNI
        /// handle.
        /// </summary>
        public PgWebViewClient(IntPtr intPtr, Android.Runtime.JniHandleOwnership jniHandleOwnership) : base(intPtr, jniHandleOwnership)
        {
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            // Runs after the base handler on every finished page, so the page's listeners are
            // registered again after each navigation; no result callback is given.
            view.EvaluateJavascript(_javascript, null);
        }

        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            try
            {
                base.OnReceivedError(view, request, error);
            }
            catch (ObjectDisposedException) { }
        }
    }
}
