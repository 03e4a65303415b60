namespace QuaveRa.Api.Gateway.V2.Clients
{
#pragma warning disable // Disable all warnings

    using System = global::System;

    /// <summary>
    /// Simplified API for accessing Gym Sessions
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IGymSessionsV2Client
    {
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MemberGymSessionsData> GetMemberGymSessionsAsync(System.DateTime? fromDate, System.DateTime? toDate);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MemberGymSessionsData> GetMemberGymSessionsAsync(System.DateTime? fromDate, System.DateTime? toDate, System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.PeopleInGymData> GetPeopleInGymAsync(int gymId);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.PeopleInGymData> GetPeopleInGymAsync(int gymId, System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.GymWeeklySessionData> GetGymWeeklySessionsAsync(int gymId);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.GymWeeklySessionData> GetGymWeeklySessionsAsync(int gymId, System.Threading.CancellationToken cancellationToken);
    }

#pragma warning restore  // Enable all warnings
}
