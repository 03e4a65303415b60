using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts;
using QuaveRa.Api.Gateway.Clients;
using QuaveRa.Api.Gateway.Clients.V2;
using MembershipData = QuaveRa.Api.Contracts.V2.MembershipData;
using MembershipOptionData = QuaveRa.Api.Contracts.V2.MembershipOptionData;
using QuestionnaireAnswersData = QuaveRa.Api.Contracts.V2.QuestionnaireAnswersData;

namespace QuaveRa.Api.Gateway.Clients
{
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v10.0.0.0))")]
    public interface IMemberClient
    {
        /// <summary>For the member associated with the memberId in the authorisation token (i.e. logged in member), return a the bookings, 'class is full', and 'waiting list' data for all classes.</summary>
        /// <remarks>Caching does not serve to lower response times since the 'Booked' and 'Full' info needs to be up to the second accurate.
        /// However, caching does mean that a call count is not incremented each time a member views their classes as it would be within the stream of opening the app, so useful for monitoring.</remarks>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<BookingsData> GetAllBookingsAsync();

        /// <summary>For the member associated with the memberId in the authorisation token (i.e. logged in member), return a the bookings, 'class is full', and 'waiting list' data for all classes.</summary>
        /// <remarks>Caching does not serve to lower response times since the 'Booked' and 'Full' info needs to be up to the second accurate.
        /// However, caching does mean that a call count is not incremented each time a member views their classes as it would be within the stream of opening the app, so useful for monitoring.</remarks>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<BookingsData> GetAllBookingsAsync(CancellationToken cancellationToken);

        /// <summary>Books the class if it has room, otherwise returns an error message or places the member on the waiting list as appropriate.</summary>
        /// <remarks>result.CompoundClassId should be used for the call to cancel the booking (rather than compoundClassId).</remarks>
        /// <param name="compoundClassId">A compound of gym_app_resource_group_id and appointment_datetime taken from the value of the CompoundClassId field in the MemberClassItem object.</param>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<ClassActionResult> BookClassAsync(string compoundClassId);

        /// <summary>Books the class if it has room, otherwise returns an error message or places the member on the waiting list as appropriate.</summary>
        /// <remarks>result.CompoundClassId should be used for the call to cancel the booking (rather than compoundClassId).</remarks>
        /// <param name="compoundClassId">A compound of gym_app_resource_group_id and appointment_datetime taken from the value of the CompoundClassId field in the MemberClassItem object.</param>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<ClassActionResult> BookClassAsync(string compoundClassId, CancellationToken cancellationToken);

        /// <summary>Cancels the class if it is booked or the member is on the waiting list, otherwise returns an error message.</summary>
        /// <param name="compoundBookingId">A compound of gym_app_resource_group_id and appointment_datetime taken from the value of the CompoundClassId field in the MemberClassItem object.</param>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<ClassActionResult> CancelClassAsync(string compoundBookingId);

        /// <summary>Cancels the class if it is booked or the member is on the waiting list, otherwise returns an error message.</summary>
        /// <param name="compoundBookingId">A compound of gym_app_resource_group_id and appointment_datetime taken from the value of the CompoundClassId field in the MemberClassItem object.</param>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<ClassActionResult> CancelClassAsync(string compoundBookingId, CancellationToken cancellationToken);

        /// <summary>Flush the Api's cache relating to member bookings. </summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task FlushBookingsCacheAsync();

        /// <summary>Flush the Api's cache relating to member bookings. </summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task FlushBookingsCacheAsync(CancellationToken cancellationToken);

        /// <summary>Return the achievements due and completed.</summary>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<MemberAchievementsData> GetMemberAchievementsAsync();

        /// <summary>Return the achievements due and completed.</summary>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<MemberAchievementsData> GetMemberAchievementsAsync(CancellationToken cancellationToken);

        /// <summary>Records that member has viewed an achievement (to support clearing of the 'new' flag).</summary>
        /// <param name="achievementId">The Id of the achievement</param>
        Task UpdateHasMemberViewedAchievementAsync(int achievementId);

        /// <summary>Records that member has viewed an achievement (to support clearing of the 'new' flag).</summary>
        /// <param name="achievementId">The Id of the achievement</param>
        Task UpdateHasMemberViewedAchievementAsync(int achievementId, CancellationToken cancellationToken);

        /// <summary>Return the buddies</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<System.Collections.Generic.List<BuddyData>> GetMemberBuddiesAsync();

        /// <summary>Return the buddies</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<System.Collections.Generic.List<BuddyData>> GetMemberBuddiesAsync(CancellationToken cancellationToken);

        /// <summary>Return a specific buddy</summary>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<BuddyData> GetMemberBuddyAsync(string buddyExternalId);

        /// <summary>Return a specific buddy</summary>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<BuddyData> GetMemberBuddyAsync(string buddyExternalId, CancellationToken cancellationToken);

        /// <summary>Removes a given member from the member's buddy list (effective in both directions, i.e. the member will disappear from the buddy's list of contacts and thus has their membership data therein anonymised).</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task DeleteMemberBuddyAsync(string buddyExternalId);

        /// <summary>Removes a given member from the member's buddy list (effective in both directions, i.e. the member will disappear from the buddy's list of contacts and thus has their membership data therein anonymised).</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task DeleteMemberBuddyAsync(string buddyExternalId, CancellationToken cancellationToken);

        /// <summary>Get a link for a member to share to be added as a buddy.</summary>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<UrlLinkData> CreateMemberBuddyShareLinkAsync();

        /// <summary>Get a link for a member to share to be added as a buddy.</summary>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<UrlLinkData> CreateMemberBuddyShareLinkAsync(CancellationToken cancellationToken);

        /// <summary>Return the details of the member with the card number sent in the authorisation header</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<MemberData> GetMemberDetailsAsync();

        /// <summary>Return the details of the member with the card number sent in the authorisation header</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<MemberData> GetMemberDetailsAsync(CancellationToken cancellationToken);

        /// <summary>Return in-app notifications for the member</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<System.Collections.Generic.List<NotificationData>> GetMemberNotificationsAsync();

        /// <summary>Return in-app notifications for the member</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<System.Collections.Generic.List<NotificationData>> GetMemberNotificationsAsync(CancellationToken cancellationToken);

        /// <summary>Sends a push notification token to the api for the current member</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task AddOrUpdatePushNotificationTokenAsync(PushNotificationTokenData pushNotificationTokenData);

        /// <summary>Sends a push notification token to the api for the current member</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task AddOrUpdatePushNotificationTokenAsync(PushNotificationTokenData pushNotificationTokenData, CancellationToken cancellationToken);

        /// <summary>Deletes a push notification token from the api for the current member</summary>
        /// <param name="token">The push notification token received from Firebase/Notify Hub etc.</param>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task DeletePushNotificationTokenAsync(string token);

        /// <summary>Deletes a push notification token from the api for the current member</summary>
        /// <param name="token">The push notification token received from Firebase/Notify Hub etc.</param>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task DeletePushNotificationTokenAsync(string token, CancellationToken cancellationToken);

        /// <returns>The member's activity data</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<MemberActivityData> GetMemberActivityAsync(System.DateTime fromDate, System.DateTime toDate);

        /// <returns>The member's activity data</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<MemberActivityData> GetMemberActivityAsync(System.DateTime fromDate, System.DateTime toDate, CancellationToken cancellationToken);

        /// <summary>Get the member's historic activity data</summary>
        /// <param name="fromDate">The start date to retrieve data for</param>
        /// <param name="toDate">The end date to retrieve data for</param>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<MemberActivityHistoryData> GetMemberActivityHistoryAsync(System.DateTime fromDate, System.DateTime toDate);

        /// <summary>Get the member's historic activity data</summary>
        /// <param name="fromDate">The start date to retrieve data for</param>
        /// <param name="toDate">The end date to retrieve data for</param>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<MemberActivityHistoryData> GetMemberActivityHistoryAsync(System.DateTime fromDate, System.DateTime toDate, CancellationToken cancellationToken);

        /// <summary>Get the current users privileges</summary>
        /// <returns>List of privileges, this object is an array that will be empty for older gyms</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<System.Collections.Generic.List<MemberPrivilegeData>> GetMemberPrivilegesAsync();

        /// <summary>Get the current users privileges</summary>
        /// <returns>List of privileges, this object is an array that will be empty for older gyms</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<System.Collections.Generic.List<MemberPrivilegeData>> GetMemberPrivilegesAsync(CancellationToken cancellationToken);

        /// <summary>Return a long lasting QR code for this member.</summary>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<TemporaryQrCodeData> GetTemporaryQrCodeAsync();

        /// <summary>Return a long lasting QR code for this member.</summary>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<TemporaryQrCodeData> GetTemporaryQrCodeAsync(CancellationToken cancellationToken);

        /// <summary>Send some feedback in from the member</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task SendMemberFeedbackAsync(MemberFeedbackData memberFeedbackData);

        /// <summary>Send some feedback in from the member</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task SendMemberFeedbackAsync(MemberFeedbackData memberFeedbackData, CancellationToken cancellationToken);

        /// <summary>Flush the Api's cache relating to member detail, activity and membership data. </summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task FlushMemberCacheAsync();

        /// <summary>Flush the Api's cache relating to member detail, activity and membership data. </summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task FlushMemberCacheAsync(CancellationToken cancellationToken);

        /// <summary>Get the answers the member gave when first logging in.</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<QuestionnaireAnswersData> GetMemberOnboardingAnswersAsync();

        /// <summary>Get the answers the member gave when first logging in.</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<QuestionnaireAnswersData> GetMemberOnboardingAnswersAsync(CancellationToken cancellationToken);

        /// <summary>For the member associated with the memberId in the authorisation token (i.e. logged in member), return the details of the membership (as per object format below) inc. gym, payment basis, term end date, flags relating to payment and freezing of membership.</summary>
        /// <remarks>This is a slimmed down version of WS/Gateway/Membership.aspx/SetAndGetMembershipFrozenStatus as it lacks extraneous items such as 'SuccessfulCall' and 'Ulvl'</remarks>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<MembershipData> GetMembershipAsync();

        /// <summary>For the member associated with the memberId in the authorisation token (i.e. logged in member), return the details of the membership (as per object format below) inc. gym, payment basis, term end date, flags relating to payment and freezing of membership.</summary>
        /// <remarks>This is a slimmed down version of WS/Gateway/Membership.aspx/SetAndGetMembershipFrozenStatus as it lacks extraneous items such as 'SuccessfulCall' and 'Ulvl'</remarks>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<MembershipData> GetMembershipAsync(CancellationToken cancellationToken);

        /// <summary>This method can 1) set and get the frozen membership data as a single action OR 2) get frozen membership data only as a single action.</summary>
        /// <remarks>To get only, simply acuire without specifying any parameters (no URI parameters and no body parameters)
        /// To set a membership frozen, provide all parameters (CancelFrozenFrom can be null, PhoneNumber cannot be null but can be "").
        /// To set a membership unfrozen, provide no URI nor body parameters. SetUnfrozen has been set to true by default for convenience too</remarks>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task UpdateMembershipFrozenStatusAsync(MembershipFrozenStatusData frozenStatusData);

        /// <summary>This method can 1) set and get the frozen membership data as a single action OR 2) get frozen membership data only as a single action.</summary>
        /// <remarks>To get only, simply acuire without specifying any parameters (no URI parameters and no body parameters)
        /// To set a membership frozen, provide all parameters (CancelFrozenFrom can be null, PhoneNumber cannot be null but can be "").
        /// To set a membership unfrozen, provide no URI nor body parameters. SetUnfrozen has been set to true by default for convenience too</remarks>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task UpdateMembershipFrozenStatusAsync(MembershipFrozenStatusData frozenStatusData, CancellationToken cancellationToken);

		/// <summary>For the member associated with the memberId in the authorisation token (i.e. logged in member), return the details of the membership (as per object format below) inc. gym, payment basis, term end date, flags relating to payment and freezing of membership Time Zone.</summary>
		/// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
		Task<MembershipWithTimeZoneData> GetMembershipWithTimeZoneAsync();

		/// <summary>For the member associated with the memberId in the authorisation token (i.e. logged in member), return the details of the membership (as per object format below) inc. gym, payment basis, term end date, flags relating to payment and freezing of membership Time Zone.</summary>
		/// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
		Task<MembershipWithTimeZoneData> GetMembershipWithTimeZoneAsync(CancellationToken cancellationToken);

		/// <summary>Get all membership options for the member's home gym. Also include whether the current membership is an option.</summary>
		/// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
		Task<System.Collections.Generic.List<MembershipOptionData>> GetMembershipOptionsAsync();

        /// <summary>Get all membership options for the member's home gym. Also include whether the current membership is an option.</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<System.Collections.Generic.List<MembershipOptionData>> GetMembershipOptionsAsync(CancellationToken cancellationToken);

        /// <summary>Gets this member's list after conrol training weekly targets</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<System.Collections.Generic.List<WeeklyActivityTargetData>> GetWeeklyActivityTargetsAsync();

        /// <summary>Gets this member's list after conrol training weekly targets</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<System.Collections.Generic.List<WeeklyActivityTargetData>> GetWeeklyActivityTargetsAsync(CancellationToken cancellationToken);

        /// <summary>Gets next weeks activity target if the member has one set</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<WeeklyActivityTargetData> GetNextWeeklyActivityTargetAsync();

        /// <summary>Gets next weeks activity target if the member has one set</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<WeeklyActivityTargetData> GetNextWeeklyActivityTargetAsync(CancellationToken cancellationToken);

        /// <summary>Sets next weeks activity target</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<WeeklyActivityTargetData> SetMemberNextWeeklyActivityTargetAsync(WeeklyActivityTargetPatchData patchedTarget);

        /// <summary>Sets next weeks activity target</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<WeeklyActivityTargetData> SetMemberNextWeeklyActivityTargetAsync(WeeklyActivityTargetPatchData patchedTarget, CancellationToken cancellationToken);

        /// <summary>Gets this weeks activity target if the member has one set</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<WeeklyActivityTargetData> GetCurrentWeeklyActivityTargetAsync();

        /// <summary>Gets this weeks activity target if the member has one set</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<WeeklyActivityTargetData> GetCurrentWeeklyActivityTargetAsync(CancellationToken cancellationToken);

        /// <summary>Sets this weeks activity target</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<WeeklyActivityTargetData> SetMemberCurrentWeeklyActivityTargetAsync(WeeklyActivityTargetPatchData patchedTarget);

        /// <summary>Sets this weeks activity target</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<WeeklyActivityTargetData> SetMemberCurrentWeeklyActivityTargetAsync(WeeklyActivityTargetPatchData patchedTarget, CancellationToken cancellationToken);
    }

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v10.0.0.0))")]
    public interface IMetricsClient
    {
        /// <summary>Send through the client's mobile version number to store for metrics.</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task ReportMobileVersionAsync(string versionNumber);

        /// <summary>Send through the client's mobile version number to store for metrics.</summary>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task ReportMobileVersionAsync(string versionNumber, CancellationToken cancellationToken);

        /// <summary>Get api metrics</summary>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<MetricData> GetApiMetricsAsync();

        /// <summary>Get api metrics</summary>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<MetricData> GetApiMetricsAsync(CancellationToken cancellationToken);
    }

}


namespace QuaveRa.Api.Gateway.Clients.V2
{
    using QuaveRa.Api.Contracts.V2;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v10.0.0.0))")]
    public interface IBookingV2Client
    {
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<BookingData> GetClassAsync(string classId);

        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<BookingData> GetClassAsync(string classId, CancellationToken cancellationToken);

        /// <summary>For the specified gym, get a list of bookable classes and appointments.</summary>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<System.Collections.Generic.List<BookingData>> GetBookingsAsync(int gymId);

        /// <summary>For the specified gym, get a list of bookable classes and appointments.</summary>
        /// <returns>Success</returns>
        /// <exception cref="QuaveRaApiException">A server side error occurred.</exception>
        Task<System.Collections.Generic.List<BookingData>> GetBookingsAsync(int gymId, CancellationToken cancellationToken);

        /// <summary>For a member, get a list of booked classes and appointments.</summary>
        Task<MemberBookingsData> GetMemberBookedAppointmentsAsync();

        /// <summary>For a member, get a list of booked classes and appointments.</summary>
        Task<MemberBookingsData> GetMemberBookedAppointmentsAsync(CancellationToken cancellationToken);

        /// <summary>Book a member onto a class or appointment</summary>
        Task<BookingActionResult> BookMemberOntoAppointmentAsync(string appointmentId);

        /// <summary>Book a member onto a class or appointment</summary>
        Task<BookingActionResult> BookMemberOntoAppointmentAsync(string appointmentId, CancellationToken cancellationToken);

        /// <summary>Cancels the the current user's (from AEGL_RESERVATION) booking, which will be removed from the database</summary>
        Task<BookingActionResult> CancelMemberBookingAsync(string bookingId);

        /// <summary>Cancels the the current user's (from AEGL_RESERVATION) booking, which will be removed from the database</summary>
        Task<BookingActionResult> CancelMemberBookingAsync(string bookingId, CancellationToken cancellationToken);
    }

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v10.0.0.0))")]
    public interface IGymsV2Client
    {
        /// <summary>Returns a list of gyms with fields of the required objects</summary>
        Task<System.Collections.Generic.List<GymData>> GetAllGymsAsync();

        /// <summary>Returns a list of gyms with fields of the required objects</summary>
        Task<System.Collections.Generic.List<GymData>> GetAllGymsAsync(CancellationToken cancellationToken);

        /// <returns>The gym's messages</returns>
        Task<GymMessagesData> GetGymMessagesAsync(string gymId);

        /// <returns>The gym's messages</returns>
        Task<GymMessagesData> GetGymMessagesAsync(string gymId, CancellationToken cancellationToken);
    }

}
