using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.AddViewRules
{
    /// <summary>
    /// Rule applied to pages in the embedded browser; Process runs only for a url where IsMatch is
    /// true.
    /// </summary>
    public interface IBrowserAddViewRule
    {
        /// <summary>
        /// Checks whether the rule applies to the given url
        /// </summary>
        bool IsMatch(string url);

        /// <summary>
        /// Processes the rule
        /// </summary>
        void Process(Func<string, Task<string>> html);

        /// <summary>
        /// Indicates whether the rule has custom content
        /// </summary>
        bool HasContent { get; }
    }
}
