/*
 * Hands out an HttpClient instance for callers to send requests with.
 */
namespace QuaveRa.Common.Contracts.Clients
{
    using System.Net.Http;

    public interface IHttpClientProvider
    {
        HttpClient GetHttpClient();
    }
}
