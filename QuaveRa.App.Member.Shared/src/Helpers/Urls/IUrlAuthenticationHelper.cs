/*
 * Declares an asynchronous check of whether a given URL needs authentication.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Helpers.Urls
{
    public interface IUrlAuthenticationHelper
    {
        Task<bool> IsAuthenticationRequiredAsync(string url);
    }
}
