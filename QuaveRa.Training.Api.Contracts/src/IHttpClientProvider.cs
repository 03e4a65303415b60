using System.Net.Http;

namespace QuaveRa.Training.Api.Contracts
{
    /// <summary>
    ///     Provides an HttpClient
    /// </summary>
    public interface IHttpClientProvider
    {
        /// <summary>
        ///     Returns a HttpClient
        /// </summary>
        HttpClient GetHttpClient();
    }
}
