using QuaveRa.App.Member.Shared.Views;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    /// <summary>
    /// Rule that reacts to a JavaScript event from the embedded browser, chosen by IsMatch on the
    /// event name.
    /// </summary>
    public interface IBrowserJsEventRedirectRule
    {
        /// <summary>
        /// Checks if a statement is true or not
        /// </summary>
        bool IsMatch(string eventName);

        /// <summary>
        /// Processes the rule
        /// </summary>
        Task ExecuteAsync(IBrowserPageViewModel viewModel);
    }
}
