/*
 * The same adapter for IResponseProcessorV2: it ignores the client and forwards the response to
 * the base status check.
 */
using System.Net.Http;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.ResponseProcessors
{
    public class CapiV2ResponseProcessor : BaseApiResponseProcessor, IResponseProcessorV2
    {
        public async Task ProcessResponseAsync(HttpClient client, HttpResponseMessage response)
        {
            await ProcessResponseAsync(response);
        }
    }
}
