namespace QuaveRa.Api.Gateway.V1.Clients
{
#pragma warning disable // Disable all warnings

    using System = global::System;

    /// <summary>
    /// API for exposing and receiving metrics
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IMetricsClient
    {
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ReportMobileVersionAsync(string versionNumber);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ReportMobileVersionAsync(string versionNumber, System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MetricData> GetApiMetricsAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MetricData> GetApiMetricsAsync(System.Threading.CancellationToken cancellationToken);
    }

#pragma warning restore  // Enable all warnings
}
