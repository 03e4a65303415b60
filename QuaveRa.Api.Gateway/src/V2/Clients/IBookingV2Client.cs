namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System = global::System;

    /// <summary>
    /// Simplified API for Booking Members and GYM classes
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IBookingV2Client
    {
        /// <summary>
        /// Returns scheduled activity details.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MemberScheduledActivityData> GetScheduledActivityByIdAsync(string scheduledActivityId);

        /// <summary>
        /// Returns scheduled activity details.
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MemberScheduledActivityData> GetScheduledActivityByIdAsync(string scheduledActivityId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Returns all scheduled activities for a **Gym** for **Today only**.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V2.MemberScheduledActivityData>> GetScheduledActivitiesByGymAsync(int gymId);
        
        /// <summary>
        /// Returns all scheduled activities for a **Gym** for **Today only**.
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V2.MemberScheduledActivityData>> GetScheduledActivitiesByGymAsync(int gymId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Returns all scheduled activities related to an **Instructor** for the next 28 days.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V2.MemberScheduledActivityData>> GetScheduledActivitiesByInstructorAsync(string instructorExternalId);
        
        /// <summary>
        /// Returns all scheduled activities related to an **Instructor** for the next 28 days.
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V2.MemberScheduledActivityData>> GetScheduledActivitiesByInstructorAsync(string instructorExternalId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Returns all scheduled activities the **Member** has bookings for in the current calendar month, and is enriched with co-attending **Gym members** relating to **each booking**.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MemberBookingsData> GetMemberBookingsAsync();
        
        /// <summary>
        /// Returns all scheduled activities the **Member** has bookings for in the current calendar month, and is enriched with co-attending **Gym members** relating to **each booking**.
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.MemberBookingsData> GetMemberBookingsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Book the **Member** on a **Scheduled Activity/Scheduled Class**.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.BookScheduledActivityActionResult> BookMemberOntoScheduledActivityAsync(string scheduledActivityId);
        
        /// <summary>
        /// Book the **Member** on a **Scheduled Activity/Scheduled Class**.
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.BookScheduledActivityActionResult> BookMemberOntoScheduledActivityAsync(string scheduledActivityId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Cancel the **Member** on a particular **Scheduled Activity/Scheduled Class**.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.CancelMemberBookingActionResult> CancelMemberBookingAsync(string bookingId);
        
        /// <summary>
        /// Cancel the **Member** on a particular **Scheduled Activity/Scheduled Class**.
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.CancelMemberBookingActionResult> CancelMemberBookingAsync(string bookingId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Delete cache data for the bookings associated with the **Member**. 
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.DeleteBookingsCacheActionResult> DeleteMemberBookingsCacheAsync();
        
        /// <summary>
        /// Delete cache data for the bookings associated with the **Member**. 
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.DeleteBookingsCacheActionResult> DeleteMemberBookingsCacheAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Delete the cache data for a **Scheduled Activity/Scheduled Class**.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.DeleteScheduledActivityCacheActionResult> DeleteScheduledActivitiesCacheAsync(string scheduledActivityId);
        
        /// <summary>
        /// Delete the cache data for a **Scheduled Activity/Scheduled Class**.
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V2.DeleteScheduledActivityCacheActionResult> DeleteScheduledActivitiesCacheAsync(string scheduledActivityId, System.Threading.CancellationToken cancellationToken);
    }
}
