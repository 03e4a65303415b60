/*
 * Process-wide store for custom parameters received with a push notification. A lazily created
 * single instance merges incoming key/value pairs into one dictionary and answers lookups by key.
 * It also tracks two flags about navigation and interception, and Clear resets all of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Common.Contracts.Providers;

namespace QuaveRa.App.Common.Providers
{
    public class PushNotificationCustomParamsProvider : IPushNotificationCustomParamsProvider
    {
        /// <summary>
        /// Lazy in its default thread-safe mode creates the instance once on first access, and the
        /// private constructor forces callers through Instance.
        /// </summary>
        private static readonly Lazy<IPushNotificationCustomParamsProvider> LazyInstance = new Lazy<IPushNotificationCustomParamsProvider>(() => new PushNotificationCustomParamsProvider());

        public static IPushNotificationCustomParamsProvider Instance => LazyInstance.Value;

        private readonly Dictionary<string, string> _data = new Dictionary<string, string>();

        private PushNotificationCustomParamsProvider()
        {
        }

        public bool NavigationRequested { get; set; }
        public bool PushIntercepted { get; set; }

        public void Clear()
        {
            _data?.Clear();
            NavigationRequested = false;
            PushIntercepted = false;
        }

        /// <summary>
        /// Merges instead of replacing: a key already present is overwritten and other saved keys
        /// stay. A null dictionary is ignored.
        /// </summary>
        public void Save(IDictionary<string, string> data)
        {
            if (data == null)
            {
                return;
            }

            foreach (var kvp in data)
            {
                _data[kvp.Key] = kvp.Value;
            }
        }

        /// <summary>
        /// Returns null for a key that was never saved, and a null key throws ArgumentNullException
        /// from TryGetValue.
        /// </summary>
        public string Get(string key)
        {
            _data.TryGetValue(key, out var value);
            return value;
        }

        public bool HasParameters()
        {
            return _data?.Any() ?? false;
        }
    }
}
