/*
 * Keeps push notification parameters in one process-wide instance, created lazily and reachable
 * only through Instance because the constructor is private. Save merges incoming key/value pairs
 * into a dictionary, and Get and TryGetWebLink read from it. Clear empties the dictionary and
 * resets both flags, so stored values persist across calls until Clear runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Common.Contracts.Providers;

namespace QuaveRa.App.Member.Shared.Providers.PushNotifications
{
    public class PushNotificationCustomParamsProvider : IPushNotificationCustomParamsProvider
    {
        private readonly Dictionary<string, string> _data = new Dictionary<string, string>();
        private PushNotificationCustomParamsProvider()
        {
        }

        public static IPushNotificationCustomParamsProvider Instance => LazyInstance.Value;

        public bool NavigationRequested { get; set; }
        
        public bool PushIntercepted { get; set; }

        public void Clear()
        {
            _data?.Clear();
            NavigationRequested = false;
            PushIntercepted = false;
        }

        public void Save(IDictionary<string, string> data)
        {
            if (data == null) return;
            foreach (var kvp in data)
            {
                // Later saves overwrite the values of keys already present, and keys absent from
                // the new data are kept.
                _data[kvp.Key] = kvp.Value;
            }
        }

        public string Get(string key)
        {
            // A missing key yields null.
            _data.TryGetValue(key, out var result);
            return result;
        }

        public bool HasParameters() => _data?.Any() == true;

        public bool TryGetWebLink(out string url)
        {
            // web link is needed
            if (!_data.TryGetValue("use_webview", out var useWebViewValue) &&
                !_data.TryGetValue("ab_use_webview", out useWebViewValue))
            {
                url = string.Empty;
                return false;
            }

            // Only the exact value "0" opts out; any other value, including an empty one, counts
            // as a request for a web link.
            if (useWebViewValue == "0")
            {
                url = string.Empty;
                return false;
            }

            // web link needed, do we have it?
            if (!_data.TryGetValue("uri", out var uri) && !_data.TryGetValue("ab_uri", out uri))
            {
                url = string.Empty;
                return false;
            }

            if (!string.IsNullOrEmpty(uri))
            {
                url = uri;
                return true;
            }

            url = string.Empty;
            return false;
        }

        private static readonly Lazy<IPushNotificationCustomParamsProvider> LazyInstance =
            new Lazy<IPushNotificationCustomParamsProvider>(() => new PushNotificationCustomParamsProvider());
    }
}
