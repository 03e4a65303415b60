/*
 * Adapts BaseApiResponseProcessor to IResponseProcessor; the HttpClient argument is ignored and
 * only the response is checked.
 */
using System.Net.Http;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.Interfaces;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.ResponseProcessors
{
    public class CapiV1ResponseProcessor : BaseApiResponseProcessor, IResponseProcessor
    {
        public async Task ProcessResponseAsync(HttpClient client, HttpResponseMessage response)
        {
            await ProcessResponseAsync(response);
        }
    }
}
