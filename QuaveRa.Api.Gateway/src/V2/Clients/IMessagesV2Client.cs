namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IMessagesV2Client
    {
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.UrlMessageData> GetGlobalMessageAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.UrlMessageData> GetGlobalMessageAsync(System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MessageIdData> GetAppUpgradeMessageAsync(string appVersion);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MessageIdData> GetAppUpgradeMessageAsync(string appVersion, System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MessageData> GetGymMessageAsync(int gymId);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MessageData> GetGymMessageAsync(int gymId, System.Threading.CancellationToken cancellationToken);
    }
}
