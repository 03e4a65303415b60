/*
 * Posts a payload of any type as JSON and returns the raw response.
 */
namespace QuaveRa.Common.Contracts.Clients
{
    using System.Net.Http;
    using System.Threading.Tasks;

    public interface IWebClientService
    {
        Task<HttpResponseMessage> PostJsonAsync<T>(string url, T payload);
    }
}
