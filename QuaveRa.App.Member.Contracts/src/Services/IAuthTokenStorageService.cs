using System.Reactive;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    /// <summary>
    /// Provides link between storage and UI level execution of sending url auth token
    /// to any external websites.
    /// This is not linked to the message flow so that we don't lock up the UI by writing it to a cache.
    /// </summary>
    public interface IAuthTokenStorageService
    {
        /// <summary>
        /// Stores the given auth token in the UI level cache.
        /// </summary>
        /// <param name="authToken">the authentication token that we should use as a localised cache.</param>
        /// <returns>no data.</returns>
        Task<Unit> SetAuthTokenAsync(string authToken);

        /// <summary>
        /// Returns the auth token in the UI level cache to allow external services to work.
        /// </summary>
        /// <returns>The auth token or null if unvailable.</returns>
        Task<string> GetAuthTokenAsync();
    }
}
