namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System = global::System;

    /// <summary>
    /// Simplified API for Guest management
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IGuestV2Client
    {
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.ValidateGuestActionResult> ValidateGuestDataAsync(global::QuaveRa.Api.Contracts.V2.ValidateGuestRequestData validateGuestRequestData);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.ValidateGuestActionResult> ValidateGuestDataAsync(global::QuaveRa.Api.Contracts.V2.ValidateGuestRequestData validateGuestRequestData, System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.CreateGuestActionResult> CreateGuestDataAsync(global::QuaveRa.Api.Contracts.V2.CreateGuestRequestData createGuestRequestData);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.CreateGuestActionResult> CreateGuestDataAsync(global::QuaveRa.Api.Contracts.V2.CreateGuestRequestData createGuestRequestData, System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.DeleteGuestRequestActionResult> DeleteGuestRequestAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.DeleteGuestRequestActionResult> DeleteGuestRequestAsync(System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V2.GymDistanceData>> GetGymsByDistanceFromPostcodeAsync(string postcode, string hash);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V2.GymDistanceData>> GetGymsByDistanceFromPostcodeAsync(string postcode, string hash, System.Threading.CancellationToken cancellationToken);
    }
}
