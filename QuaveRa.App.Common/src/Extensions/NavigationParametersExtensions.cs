/*
 * Copies dictionary entries into Prism navigation parameters and turns a null parameter set into
 * an empty one, so callers can add entries without checking for null first.
 */
using System.Collections.Generic;
using Prism.Navigation;
using QuaveRa.App.Common.Contracts.Models;
using Xamarin.Forms.Internals;

namespace QuaveRa.App.Common.Extensions
{
    public static class NavigationParametersExtensions
    {
        public static void Append<V>(this NavigationParameters navParams, Dictionary<string, V> dictionary)
        {
            if (navParams == null)
            {
                return;
            }

            // A null navParams is ignored, and a null dictionary adds nothing.
            dictionary?.ForEach(kvp => navParams.Add(kvp.Key, kvp.Value));
        }

        public static void Append(this NavigationParameters navParams, QueryParameters dictionary)
        {
            // If the QueryParameters instance is not a Dictionary<string, string>, the cast gives
            // null and nothing is appended.
            Append(navParams, dictionary as Dictionary<string, string>);
        }

        public static NavigationParameters EnsureNotNull(this NavigationParameters navParams)
        {
            if (navParams != null)
            {
                return navParams;
            }

            return new NavigationParameters();
        }
    }
}
