namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System = global::System;

    /// <summary>
    /// Simplified API for accessing Membership data
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IMembershipV2Client
    {
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MembershipData> GetMembershipDetailsAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MembershipData> GetMembershipDetailsAsync(System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V2.MembershipOptionData>> GetMembershipOptionsAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V2.MembershipOptionData>> GetMembershipOptionsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// This is a no-op if the membership/plan is already unfrozen, or the timespan for attempting unfreeze has elapsed. Returns status with boolean IsFrozen confirming result.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Submitted</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.UnfreezeActionResult> UnfreezeMembershipAsync();
        
        /// <summary>
        /// This is a no-op if the membership/plan is already unfrozen, or the timespan for attempting unfreeze has elapsed. Returns status with boolean IsFrozen confirming result.
        /// </summary>
        /// <returns>Submitted</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.UnfreezeActionResult> UnfreezeMembershipAsync(System.Threading.CancellationToken cancellationToken);
    }
}
