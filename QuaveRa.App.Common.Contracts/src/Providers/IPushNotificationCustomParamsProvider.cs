/*
 * Save takes a string-to-string dictionary, Get reads a single value by key, and two settable
 * flags sit alongside.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Common.Contracts.Providers
{
    public interface IPushNotificationCustomParamsProvider
    {
        bool NavigationRequested { get; set; }
        bool PushIntercepted { get; set; }

        void Clear();
        void Save(IDictionary<string, string> data);

        string Get(string key);

        bool HasParameters();

        /// <summary>
        /// Try pattern: the bool result reports success and the link comes back through the out
        /// parameter.
        /// </summary>
        bool TryGetWebLink(out string url);
    }
}
