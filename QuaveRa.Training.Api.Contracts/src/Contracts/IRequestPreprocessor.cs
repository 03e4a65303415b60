using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace QuaveRa.Training.Api.Contracts.Contracts
{
    /// <summary>
    /// Runs before a request is sent. It gets the client, the request message and the URL builder,
    /// so it can change headers or the URL. URL changes must be made to the builder before the
    /// final address is taken from it.
    /// </summary>
    public interface IRequestPreprocessor
    {
        /// <summary>
        ///     Modify the request prior to processing
        /// </summary>
        Task PrepareRequestAsync(HttpClient client, HttpRequestMessage response, StringBuilder urlBuilder);
    }
}
