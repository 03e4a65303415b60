/*
 * A web view that lets callers raise a named JavaScript event to JavaScriptEvent subscribers
 * through RelayJavascriptEvent. When there are no subscribers, the call does nothing.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgWebView : WebView
    {
        public class JavaScriptEventArgs : EventArgs
        {
            public string Name { get; set; }
        }

        public event EventHandler<JavaScriptEventArgs> JavaScriptEvent;

        public void RelayJavascriptEvent(string name)
        {
            JavaScriptEvent?.Invoke(this, new JavaScriptEventArgs
            {
                Name = name
            });
        }
    }
}
