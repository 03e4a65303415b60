/*
 * Lets a component adjust an outgoing request, given its client, asynchronously before sending.
 */
namespace QuaveRa.Common.Contracts.Clients
{
    using System.Net.Http;
    using System.Threading.Tasks;

    public interface IRequestPreprocessor
    {
        Task PrepareRequestAsync(HttpClient client, HttpRequestMessage response);
    }
}
