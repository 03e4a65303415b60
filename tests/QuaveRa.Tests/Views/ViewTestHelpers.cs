using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.Host.Platform;
using QuaveRa.Tests.Start;
using Xamarin.Forms;

namespace QuaveRa.Tests.Views
{
    /// <summary>Starts the app up to the welcome page and opens other pages from there, as the app's own navigation does.</summary>
    internal static class ViewTestHelpers
    {
        public static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);

        /// <summary>A new device (no sign-in) ends on the welcome page, the default brand picked on the selector.</summary>
        public static Task<AppSteps> StartOnWelcomePageAsync() => AppSteps.StartAsync();

        /// <summary>Opens a page modally through the view model of the page on top, and waits until it is shown.</summary>
        public static async Task<TPage> OpenModalAsync<TPage>(string path, NavigationParameters parameters = null)
            where TPage : Page
        {
            await HostPlatform.MainThread.InvokeAsync(() =>
            {
                var viewModel = (ViewModelBase)HostPlatform.Screen.CurrentPage.BindingContext;
                return viewModel.OnNavigateModalRequest(path, parameters);
            });
            return await ShownAsync<TPage>();
        }

        public static async Task<TPage> ShownAsync<TPage>()
            where TPage : Page
        {
            var screen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is TPage, Wait);
            return (TPage)screen.Last().Page;
        }

        public static Task OnMainThreadAsync(Action work) => HostPlatform.MainThread.InvokeAsync(work);

        public static Task<T> OnMainThreadAsync<T>(Func<T> work) => HostPlatform.MainThread.InvokeAsync(work);

        /// <summary>Every element under the given one (content, children, templated items).</summary>
        public static IEnumerable<Element> Descendants(this Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                yield return child;
                foreach (var descendant in child.Descendants())
                {
                    yield return descendant;
                }
            }
        }
    }
}
