/*
 * Adapter for the IResponseProcessor interface from the Training contracts namespace; it forwards
 * only the response to the base check.
 */
using System.Net.Http;
using System.Threading.Tasks;
using QuaveRa.Training.Api.Contracts.Contracts;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.ResponseProcessors
{
    public class TapiV1ResponseProcessor : BaseApiResponseProcessor, IResponseProcessor
    {
        public async Task ProcessResponseAsync(HttpClient client, HttpResponseMessage response)
        {
            await ProcessResponseAsync(response);
        }
    }
}
