namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System = global::System;

    /// <summary>
    /// Simplified API for accessing gyms
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IGymsV2Client
    {
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V2.GymData>> GetAllGymsAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V2.GymData>> GetAllGymsAsync(System.Threading.CancellationToken cancellationToken);
    }
}
