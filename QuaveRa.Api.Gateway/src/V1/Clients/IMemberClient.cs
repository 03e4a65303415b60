#pragma warning disable // Disable all warnings

namespace QuaveRa.Api.Gateway.V1.Clients
{
    using System = global::System;

    /// <summary>
    /// API access to member level data
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IMemberClient
    {
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.BookingsData> GetAllBookingsAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.BookingsData> GetAllBookingsAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>A suitable HTTP status code</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.ClassActionResult> BookClassAsync(string compoundClassId);
        
        /// <returns>A suitable HTTP status code</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.ClassActionResult> BookClassAsync(string compoundClassId, System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.ClassActionResult> CancelClassAsync(string compoundBookingId);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.ClassActionResult> CancelClassAsync(string compoundBookingId, System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task FlushBookingsCacheAsync();
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task FlushBookingsCacheAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MemberAchievementsData> GetMemberAchievementsAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MemberAchievementsData> GetMemberAchievementsAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateHasMemberViewedAchievementAsync(int achievementId);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateHasMemberViewedAchievementAsync(int achievementId, System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V1.BuddyData>> GetMemberBuddiesAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V1.BuddyData>> GetMemberBuddiesAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.BuddyData> GetMemberBuddyAsync(string buddyExternalId);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.BuddyData> GetMemberBuddyAsync(string buddyExternalId, System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteMemberBuddyAsync(string buddyExternalId);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteMemberBuddyAsync(string buddyExternalId, System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.UrlLinkData> CreateMemberBuddyShareLinkAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.UrlLinkData> CreateMemberBuddyShareLinkAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MemberData> GetMemberDetailsAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MemberData> GetMemberDetailsAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V1.NotificationData>> GetMemberNotificationsAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V1.NotificationData>> GetMemberNotificationsAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddOrUpdatePushNotificationTokenAsync(QuaveRa.Api.Contracts.V1.PushNotificationTokenData pushNotificationTokenData);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task AddOrUpdatePushNotificationTokenAsync(QuaveRa.Api.Contracts.V1.PushNotificationTokenData pushNotificationTokenData, System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeletePushNotificationTokenAsync(string token);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeletePushNotificationTokenAsync(string token, System.Threading.CancellationToken cancellationToken);
    
        /// <summary>
        /// Forwards request to the Gem /members/gymSessions endpoint and returns the raw result set.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MemberActivityData> GetMemberActivityAsync(System.DateTime fromDate, System.DateTime toDate);
        
        /// <summary>
        /// Forwards request to the Gem /members/gymSessions endpoint and returns the raw result set.
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MemberActivityData> GetMemberActivityAsync(System.DateTime fromDate, System.DateTime toDate, System.Threading.CancellationToken cancellationToken);
    
        /// <summary>
        /// Forwards request to the Gem /members/gymSessions endpoint and formats the result set for versioning.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MemberActivityHistoryData> GetMemberActivityHistoryAsync(System.DateTime fromDate, System.DateTime toDate);
        
        /// <summary>
        /// Forwards request to the Gem /members/gymSessions endpoint and formats the result set for versioning.
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MemberActivityHistoryData> GetMemberActivityHistoryAsync(System.DateTime fromDate, System.DateTime toDate, System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V1.MemberPrivilegeData>> GetMemberPrivilegesAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V1.MemberPrivilegeData>> GetMemberPrivilegesAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.TemporaryQrCodeData> GetTemporaryQrCodeAsync();
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.TemporaryQrCodeData> GetTemporaryQrCodeAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SendMemberFeedbackAsync(QuaveRa.Api.Contracts.V1.MemberFeedbackData memberFeedbackData);
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SendMemberFeedbackAsync(QuaveRa.Api.Contracts.V1.MemberFeedbackData memberFeedbackData, System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task FlushMemberCacheAsync();
        
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task FlushMemberCacheAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.QuestionnaireAnswersData> GetMemberOnboardingAnswersAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.QuestionnaireAnswersData> GetMemberOnboardingAnswersAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> SubmitMemberOnboardingQuestionnaireAnswersAsync(global::QuaveRa.Api.Contracts.V1.QuestionnaireAnswersData model);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> SubmitMemberOnboardingQuestionnaireAnswersAsync(global::QuaveRa.Api.Contracts.V1.QuestionnaireAnswersData model, System.Threading.CancellationToken cancellationToken);
    
        /// <summary>
        /// Data is derived from the member's primary membership only.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MembershipData> GetMembershipAsync();
        
        /// <summary>
        /// Data is derived from the member's primary membership only.
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MembershipData> GetMembershipAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>A suitable HTTP status code</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateMembershipFrozenStatusAsync(QuaveRa.Api.Contracts.V1.MembershipFrozenStatusData frozenStatusData);
        
        /// <returns>A suitable HTTP status code</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UpdateMembershipFrozenStatusAsync(QuaveRa.Api.Contracts.V1.MembershipFrozenStatusData frozenStatusData, System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MembershipWithTimeZoneData> GetMembershipWithTimeZoneAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.MembershipWithTimeZoneData> GetMembershipWithTimeZoneAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<QuaveRa.Api.Contracts.V1.MembershipOptionData>> GetMembershipOptionsAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<QuaveRa.Api.Contracts.V1.MembershipOptionData>> GetMembershipOptionsAsync(System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V1.WeeklyActivityTargetData>> GetWeeklyActivityTargetsAsync();

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<global::QuaveRa.Api.Contracts.V1.WeeklyActivityTargetData>> GetWeeklyActivityTargetsAsync(System.Threading.CancellationToken cancellationToken);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.WeeklyActivityTargetData> GetNextWeeklyActivityTargetAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<global::QuaveRa.Api.Contracts.V1.WeeklyActivityTargetData> GetNextWeeklyActivityTargetAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<QuaveRa.Api.Contracts.V1.WeeklyActivityTargetData> SetMemberNextWeeklyActivityTargetAsync(global::QuaveRa.Api.Contracts.V1.WeeklyActivityTargetPatchData patchedTarget);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<QuaveRa.Api.Contracts.V1.WeeklyActivityTargetData> SetMemberNextWeeklyActivityTargetAsync(global::QuaveRa.Api.Contracts.V1.WeeklyActivityTargetPatchData patchedTarget, System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<QuaveRa.Api.Contracts.V1.WeeklyActivityTargetData> GetCurrentWeeklyActivityTargetAsync();
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<QuaveRa.Api.Contracts.V1.WeeklyActivityTargetData> GetCurrentWeeklyActivityTargetAsync(System.Threading.CancellationToken cancellationToken);
    
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<QuaveRa.Api.Contracts.V1.WeeklyActivityTargetData> SetMemberCurrentWeeklyActivityTargetAsync(global::QuaveRa.Api.Contracts.V1.WeeklyActivityTargetPatchData patchedTarget);
        
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<QuaveRa.Api.Contracts.V1.WeeklyActivityTargetData> SetMemberCurrentWeeklyActivityTargetAsync(global::QuaveRa.Api.Contracts.V1.WeeklyActivityTargetPatchData patchedTarget, System.Threading.CancellationToken cancellationToken);
    }
}

#pragma warning restore  // Enable all warnings
