using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.Training.Api.Client.Gateway.Clients
{
    [GeneratedCode("NSwag", "13.1.2.0 (NJsonSchema v10.0.24.0 (Newtonsoft.Json v12.0.0.0))")]
    public interface IDiagnosticClient
    {
        /// <param name="statusCode">status code to be returned</param>
        /// <exception cref="Contracts.ApiException">A server side error occurred.</exception>
        Task GetStatusCodeAsync(int statusCode);

        /// <param name="statusCode">status code to be returned</param>
        /// <exception cref="Contracts.ApiException">A server side error occurred.</exception>
        Task GetStatusCodeAsync(int statusCode, CancellationToken cancellationToken);

        /// <exception cref="Contracts.ApiException">A server side error occurred.</exception>
        Task<string> GetAcceptLanguageHeaderAsync();

        /// <exception cref="Contracts.ApiException">A server side error occurred.</exception>
        Task<string> GetAcceptLanguageHeaderAsync(CancellationToken cancellationToken);
    }
}
