using QuaveRa.App.Member.Shared.Views;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules
{
    public interface IBrowserRedirectRule
    {
        /// <summary>
        /// When true, the browser goes back once ExecuteAsync has run.
        /// </summary>
        bool BrowserGoBackAfterRuleExecution { get; }

        /// <summary>
        /// Checks if a statement is true or not
        /// </summary>
        bool IsMatch(string originalUrl, string currentUrl);

        /// <summary>
        /// Processes the rule
        /// </summary>
        Task ExecuteAsync(IBrowserPageViewModel viewModel, string url);
    }
}
