using System.Net.Http;
using System.Threading.Tasks;

namespace QuaveRa.Training.Api.Contracts.Contracts
{
    /// <summary>
    /// Runs on the raw response before it is turned into a result object. It may inspect status or
    /// headers, and it receives the client that sent the request.
    /// </summary>
    public interface IResponseProcessor
    {
        /// <summary>
        ///     Process a response prior to generation of response object
        /// </summary>
        Task ProcessResponseAsync(HttpClient client, HttpResponseMessage response);
    }
}
