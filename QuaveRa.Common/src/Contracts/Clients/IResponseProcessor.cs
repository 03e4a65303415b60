/*
 * Lets a component act on a received response, given its client, asynchronously.
 */
namespace QuaveRa.Common.Contracts.Clients
{
    using System.Net.Http;
    using System.Threading.Tasks;

    public interface IResponseProcessor
    {
        Task ProcessResponseAsync(HttpClient client, HttpResponseMessage response);
    }
}
