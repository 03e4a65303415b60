using System.Net.Http;
using System.Threading.Tasks;

namespace QuaveRa.Training.Api.Contracts
{
    /// <summary>
    /// Provides an authentication token for the request
    /// </summary>
    public interface IAuthTokenProvider
    {
        /// <summary>
        /// Provide a valid auth token to the request
        /// </summary>
        Task<string> GetAuthTokenAsync();
    }
}
