/*
 * Builds a PageNavigationStack from a path string, checks redirect keys, and tests whether a page
 * is current within a given stack.
 */
using QuaveRa.App.Common.Contracts.Models;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IPageRedirectService
	{
		PageNavigationStack CreateNavigationStack(string path);

		bool IsValidRedirect(string key);

		bool IsPageCurrentInStack(string page, PageNavigationStack navigationStack);
	}
}
