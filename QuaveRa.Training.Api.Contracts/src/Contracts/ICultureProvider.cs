using System.Net.Http;
using System.Threading.Tasks;

namespace QuaveRa.Training.Api.Contracts.Contracts
{
    /// <summary>
    /// Provides the culture to the request
    /// </summary>
    public interface ICultureProvider
    {
        /// <summary>
        /// Provide the current culture to the request
        /// </summary>
        Task<string> GetCurrentCultureNameAsync();
    }
}
