/*
 * Helpers that merge dictionaries into Prism navigation parameters and that replace null parameter
 * objects or navigation stacks with usable defaults.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Helpers.Navigation;
using QuaveRa.App.Member.Shared.Services.Navigation;
using Prism.Navigation;
using Xamarin.Forms.Internals;
using QuaveRa.App.Common.Contracts.Models;

namespace QuaveRa.App.Member.Shared.Extensions
{
    public static class NavigationParametersExtensions
    {
        public static void Append<T>(this NavigationParameters navParams, Dictionary<string, T> dictionary)
        {
            // A null target or a null dictionary makes Append do nothing, with no exception.
            if (navParams == null) return;
            if (dictionary == null) return;

            dictionary.ForEach(kvp => navParams.Add(kvp.Key, kvp.Value));
        }

        public static void Append(this NavigationParameters navParams, QueryParameters dictionary)
        {
            // QueryParameters is passed as a Dictionary<string, string>, so each query entry is
            // added as a string parameter.
            navParams.Append<string>(dictionary);
        }

        public static NavigationParameters EnsureNotNull(this NavigationParameters navParams)
        {
            return navParams ?? new NavigationParameters();
        }

        public static PageNavigationStack EnsureNotNull(this PageNavigationStack navigationStack)
        {
            // A null stack becomes a new one with an empty page list, which the check below then
            // always passes to Reset.
            navigationStack ??= new PageNavigationStack
            {
                Pages = new List<string>()
            };
            if (navigationStack.Pages.Count == 0)
            {
                navigationStack.Reset();
            }

            return navigationStack;
        }
    }
}
