namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System = global::System;

    /// <summary>
    /// Shows current API version
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IDiagnosticsV2Client
    {
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.ApiVersionData> GetApiVersionAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.ApiVersionData> GetApiVersionAsync(System.Threading.CancellationToken cancellationToken);
    }
}
