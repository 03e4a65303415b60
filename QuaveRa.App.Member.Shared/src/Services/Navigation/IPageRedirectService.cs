/*
 * Checks whether a redirect key is valid and resolves a page name to its redirect string.
 */
namespace QuaveRa.App.Member.Shared.Services.Navigation
{
    public interface IPageRedirectService
    {
        bool IsValidRedirect(string key);

        string ResolveRedirect(string page);
    }
}
