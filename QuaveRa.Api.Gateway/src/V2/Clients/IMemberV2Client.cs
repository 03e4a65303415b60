namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System = global::System;

    /// <summary>
    /// Simplified API for accessing Gym Member
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IMemberV2Client
    {
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MemberData> GetMemberDetailsAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MemberData> GetMemberDetailsAsync(System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V2.PrivilegeData>> GetPrivilegesAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V2.PrivilegeData>> GetPrivilegesAsync(System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.TemporaryQrCodeData> GetQrAccessCodeAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.TemporaryQrCodeData> GetQrAccessCodeAsync(System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.DeleteMemberCacheActionResult> DeleteMemberCacheAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.DeleteMemberCacheActionResult> DeleteMemberCacheAsync(System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.ReportAppVersionActionResult> ReportAppVersionAsync(global::QuaveRa.Api.Contracts.V2.AppVersionRequestData appVersionRequestData);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.ReportAppVersionActionResult> ReportAppVersionAsync(global::QuaveRa.Api.Contracts.V2.AppVersionRequestData appVersionRequestData, System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.BuddyAllowanceResponse> GetMemberBuddyAllowanceAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.BuddyAllowanceResponse> GetMemberBuddyAllowanceAsync(System.Threading.CancellationToken cancellationToken);
    }
}
