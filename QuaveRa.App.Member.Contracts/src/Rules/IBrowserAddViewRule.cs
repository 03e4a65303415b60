using QuaveRa.App.Member.Contracts.Text;
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Rules
{
    /// <summary>
    /// Defines a rule which is used by the browser page view model to determine
    /// if we need to load a specific UI component based on the current URL.
    /// </summary>
    public interface IBrowserAddViewRule
    {
        /// <summary>
        /// IsMatch decides whether Process runs for the url. HasContent reports whether a view was
        /// produced.
        /// </summary>
        bool IsMatch(string url);

        /// <summary>
        /// HTML is supplied through a callback, so it is fetched only when needed.
        /// </summary>
        void Process(Func<string, Task<string>> html, IBrowserAddViewRuleText viewText);

        bool HasContent { get; }
    }
}
