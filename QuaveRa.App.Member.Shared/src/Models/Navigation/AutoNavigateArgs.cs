/*
 * Bundles a Prism navigation path, whether to navigate modally, and the parameters to pass.
 */
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Models.Navigation
{
    public class AutoNavigateArgs
    {
        public string Path { get; set; }
        public bool NavigateModal { get; set; }
        public INavigationParameters NavParameters { get; set; }
    }
}
