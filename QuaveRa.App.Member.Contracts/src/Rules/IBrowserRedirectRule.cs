/*
 * Defines a browser rule that is matched against both the original URL and the current URL, then
 * acts on the browser page view model, and says whether the browser should go back afterwards.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Contracts.ViewModels;

namespace QuaveRa.App.Member.Contracts.Rules
{
    public interface IBrowserRedirectRule
    {
        bool BrowserGoBackAfterRuleExecution { get; }

        bool IsMatch(string originalUrl, string currentUrl);

        Task ExecuteAsync(IBrowserPageViewModel viewModel, string url);
    }
}
