namespace QuaveRa.Api.Gateway.V1.Clients
{
    using System.Threading;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.V1;

    /// <summary>
    /// Echoes of what the customer API read from the request: its headers and its culture.
    /// </summary>
    public interface IDiagnosticClient
    {
        Task<DiagnosticHeaderData> GetHeadersAsync();

        Task<DiagnosticHeaderData> GetHeadersAsync(CancellationToken cancellationToken);

        Task<string> GetAcceptLanguageHeaderAsync();

        Task<string> GetAcceptLanguageHeaderAsync(CancellationToken cancellationToken);
    }
}
