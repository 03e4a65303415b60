// Stand-in for Prism's page registry and page context: navigation names to page types, and the page a new navigation service serves.
using System;
using System.Collections.Concurrent;
using Xamarin.Forms;

namespace Prism.Navigation
{
    internal static class NavigationRegistry
    {
        private static readonly ConcurrentDictionary<string, Type> Pages = new ConcurrentDictionary<string, Type>();

        public static void Register(string name, Type pageType) => Pages[name] = pageType;

        public static Type FindPageType(string name) => Pages.TryGetValue(name, out var type) ? type : null;

        public static Type GetPageType(string name)
            => FindPageType(name) ?? throw new InvalidOperationException($"No page is registered for navigation under the name '{name}'.");
    }

    /// <summary>While a page's view model is built, the navigation services it receives are bound to that page.</summary>
    internal sealed class NavigationContext : IDisposable
    {
        [ThreadStatic] private static Page _current;
        private readonly Page _previous;

        private NavigationContext(Page page)
        {
            _previous = _current;
            _current = page;
        }

        public static Page Current => _current;

        public static NavigationContext For(Page page) => new NavigationContext(page);

        public void Dispose() => _current = _previous;
    }
}
