using System.Net.Http;
using System.Threading.Tasks;

namespace QuaveRa.Training.Api.Contracts.Contracts
{
    /// <summary>
    /// Provides the site to the request
    /// </summary>
    public interface IBrandHeaderProvider
    {
        /// <summary>
        /// Provide the site to the request
        /// </summary>
        Task<string> GetBrandHeaderAsync();
    }
}
