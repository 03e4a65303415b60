/*
 * Legacy v1 member client in which each public call is a pair of overloads. One overload forwards
 * CancellationToken.None. The other builds a route under api/v1/member, adds any ids or dates
 * through WithQuery, and hands the HTTP method, route and optional body to the inherited
 * SendAsync. Typed calls return the parsed answer, and untyped calls discard it. Several request
 * and result types here are classes with no members, so their bodies carry no fields and their
 * answers keep no data.
 */
namespace QuaveRa.Api.Gateway.Clients
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts;
    using QuaveRa.Api.Contracts.Interfaces;
    using IRequestPreprocessor = QuaveRa.Common.Contracts.Clients.IRequestPreprocessor;
    using MembershipData = QuaveRa.Api.Contracts.V2.MembershipData;
    using MembershipOptionData = QuaveRa.Api.Contracts.V2.MembershipOptionData;
    using QuestionnaireAnswersData = QuaveRa.Api.Contracts.V2.QuestionnaireAnswersData;

    /// <summary>
    /// The legacy customer API v1 member calls, under api/v1/member. The app calls none of them.
    /// </summary>
    public class MemberClient : V1ClientBase, IMemberClient
    {
        /// <summary>
        /// Forwards all four dependencies to V1ClientBase; this class keeps no state of its own.
        /// </summary>
        public MemberClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor, IBaseUriProvider baseUriProvider)
            : base(httpClientProvider, requestPreprocessor, responseProcessor, baseUriProvider)
        {
        }

        /// <summary>
        /// Token-less overloads like this one can't be cancelled, since they pass
        /// CancellationToken.None.
        /// </summary>
        public Task<BookingsData> GetAllBookingsAsync()
            => GetAllBookingsAsync(CancellationToken.None);

        /// <summary>
        /// A GET with no body; the answer is read as BookingsData.
        /// </summary>
        public Task<BookingsData> GetAllBookingsAsync(CancellationToken cancellationToken)
            => SendAsync<BookingsData>(HttpMethod.Get, "api/v1/member/bookings", null, cancellationToken);

        public Task<ClassActionResult> BookClassAsync(string compoundClassId)
            => BookClassAsync(compoundClassId, CancellationToken.None);

        /// <summary>
        /// The class id travels in the query, not the body: "abc" gives
        /// api/v1/member/bookings?compoundClassId=abc, and a null id is dropped, so the POST goes
        /// to the bare route.
        /// </summary>
        public Task<ClassActionResult> BookClassAsync(string compoundClassId, CancellationToken cancellationToken)
            => SendAsync<ClassActionResult>(HttpMethod.Post, WithQuery("api/v1/member/bookings", ("compoundClassId", compoundClassId)), null, cancellationToken);

        public Task<ClassActionResult> CancelClassAsync(string compoundBookingId)
            => CancelClassAsync(compoundBookingId, CancellationToken.None);

        /// <summary>
        /// Same route as booking, told apart by DELETE and the compoundBookingId query name.
        /// </summary>
        public Task<ClassActionResult> CancelClassAsync(string compoundBookingId, CancellationToken cancellationToken)
            => SendAsync<ClassActionResult>(HttpMethod.Delete, WithQuery("api/v1/member/bookings", ("compoundBookingId", compoundBookingId)), null, cancellationToken);

        public Task FlushBookingsCacheAsync()
            => FlushBookingsCacheAsync(CancellationToken.None);

        /// <summary>
        /// An untyped DELETE on the bookings cache route; any answer body is discarded.
        /// </summary>
        public Task FlushBookingsCacheAsync(CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Delete, "api/v1/member/bookings/cache", null, cancellationToken);

        public Task<MemberAchievementsData> GetMemberAchievementsAsync()
            => GetMemberAchievementsAsync(CancellationToken.None);

        /// <summary>
        /// A GET of the achievements with no query or body.
        /// </summary>
        public Task<MemberAchievementsData> GetMemberAchievementsAsync(CancellationToken cancellationToken)
            => SendAsync<MemberAchievementsData>(HttpMethod.Get, "api/v1/member/achievements", null, cancellationToken);

        public Task UpdateHasMemberViewedAchievementAsync(int achievementId)
            => UpdateHasMemberViewedAchievementAsync(achievementId, CancellationToken.None);

        /// <summary>
        /// The int is formatted with the invariant culture, so 42 gives achievementId=42; the PUT
        /// carries no body.
        /// </summary>
        public Task UpdateHasMemberViewedAchievementAsync(int achievementId, CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Put, WithQuery("api/v1/member/achievements/viewed", ("achievementId", achievementId)), null, cancellationToken);

        public Task<List<BuddyData>> GetMemberBuddiesAsync()
            => GetMemberBuddiesAsync(CancellationToken.None);

        /// <summary>
        /// The buddy list is read as a List of BuddyData, each with an id, names and remaining
        /// visits.
        /// </summary>
        public Task<List<BuddyData>> GetMemberBuddiesAsync(CancellationToken cancellationToken)
            => SendAsync<List<BuddyData>>(HttpMethod.Get, "api/v1/member/buddies", null, cancellationToken);

        public Task<BuddyData> GetMemberBuddyAsync(string buddyExternalId)
            => GetMemberBuddyAsync(buddyExternalId, CancellationToken.None);

        /// <summary>
        /// Uses the singular buddy route with the id escaped into the query, so a + in the id
        /// becomes %2B.
        /// </summary>
        public Task<BuddyData> GetMemberBuddyAsync(string buddyExternalId, CancellationToken cancellationToken)
            => SendAsync<BuddyData>(HttpMethod.Get, WithQuery("api/v1/member/buddy", ("buddyExternalId", buddyExternalId)), null, cancellationToken);

        public Task DeleteMemberBuddyAsync(string buddyExternalId)
            => DeleteMemberBuddyAsync(buddyExternalId, CancellationToken.None);

        /// <summary>
        /// Same route and query as GetMemberBuddyAsync, but with DELETE and no result.
        /// </summary>
        public Task DeleteMemberBuddyAsync(string buddyExternalId, CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Delete, WithQuery("api/v1/member/buddy", ("buddyExternalId", buddyExternalId)), null, cancellationToken);

        public Task<UrlLinkData> CreateMemberBuddyShareLinkAsync()
            => CreateMemberBuddyShareLinkAsync(CancellationToken.None);

        /// <summary>
        /// A POST with no content at all, since a null body adds none.
        /// </summary>
        public Task<UrlLinkData> CreateMemberBuddyShareLinkAsync(CancellationToken cancellationToken)
            => SendAsync<UrlLinkData>(HttpMethod.Post, "api/v1/member/buddies/shareLink", null, cancellationToken);

        public Task<MemberData> GetMemberDetailsAsync()
            => GetMemberDetailsAsync(CancellationToken.None);

        /// <summary>
        /// The root member route, with no query.
        /// </summary>
        public Task<MemberData> GetMemberDetailsAsync(CancellationToken cancellationToken)
            => SendAsync<MemberData>(HttpMethod.Get, "api/v1/member", null, cancellationToken);

        public Task<List<NotificationData>> GetMemberNotificationsAsync()
            => GetMemberNotificationsAsync(CancellationToken.None);

        /// <summary>
        /// NotificationData has no members, so each element keeps no data and only the list's
        /// length is usable.
        /// </summary>
        public Task<List<NotificationData>> GetMemberNotificationsAsync(CancellationToken cancellationToken)
            => SendAsync<List<NotificationData>>(HttpMethod.Get, "api/v1/member/notifications", null, cancellationToken);

        public Task AddOrUpdatePushNotificationTokenAsync(PushNotificationTokenData pushNotificationTokenData)
            => AddOrUpdatePushNotificationTokenAsync(pushNotificationTokenData, CancellationToken.None);

        /// <summary>
        /// The token data is sent as the JSON body; passing null sends a POST with no content
        /// instead of failing here.
        /// </summary>
        public Task AddOrUpdatePushNotificationTokenAsync(PushNotificationTokenData pushNotificationTokenData, CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Post, "api/v1/member/pushNotificationToken", pushNotificationTokenData, cancellationToken);

        public Task DeletePushNotificationTokenAsync(string token)
            => DeletePushNotificationTokenAsync(token, CancellationToken.None);

        /// <summary>
        /// The token is escaped into the query, so characters such as : or / become %3A and %2F.
        /// </summary>
        public Task DeletePushNotificationTokenAsync(string token, CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Delete, WithQuery("api/v1/member/pushNotificationToken", ("token", token)), null, cancellationToken);

        public Task<MemberActivityData> GetMemberActivityAsync(DateTime fromDate, DateTime toDate)
            => GetMemberActivityAsync(fromDate, toDate, CancellationToken.None);

        /// <summary>
        /// Both dates use the "s" pattern, which carries no offset, so the DateTime Kind is lost; a
        /// time of 09:30 goes out as T09%3A30%3A00 after escaping.
        /// </summary>
        public Task<MemberActivityData> GetMemberActivityAsync(DateTime fromDate, DateTime toDate, CancellationToken cancellationToken)
            => SendAsync<MemberActivityData>(HttpMethod.Get, WithQuery("api/v1/member/activity", ("fromDate", fromDate), ("toDate", toDate)), null, cancellationToken);

        public Task<MemberActivityHistoryData> GetMemberActivityHistoryAsync(DateTime fromDate, DateTime toDate)
            => GetMemberActivityHistoryAsync(fromDate, toDate, CancellationToken.None);

        /// <summary>
        /// Same date query as GetMemberActivityAsync, on the history route.
        /// </summary>
        public Task<MemberActivityHistoryData> GetMemberActivityHistoryAsync(DateTime fromDate, DateTime toDate, CancellationToken cancellationToken)
            => SendAsync<MemberActivityHistoryData>(HttpMethod.Get, WithQuery("api/v1/member/activity/history", ("fromDate", fromDate), ("toDate", toDate)), null, cancellationToken);

        public Task<List<MemberPrivilegeData>> GetMemberPrivilegesAsync()
            => GetMemberPrivilegesAsync(CancellationToken.None);

        /// <summary>
        /// A GET of the privileges list with no query or body.
        /// </summary>
        public Task<List<MemberPrivilegeData>> GetMemberPrivilegesAsync(CancellationToken cancellationToken)
            => SendAsync<List<MemberPrivilegeData>>(HttpMethod.Get, "api/v1/member/privileges", null, cancellationToken);

        public Task<TemporaryQrCodeData> GetTemporaryQrCodeAsync()
            => GetTemporaryQrCodeAsync(CancellationToken.None);

        /// <summary>
        /// The QR code is fetched on every call; nothing here caches it.
        /// </summary>
        public Task<TemporaryQrCodeData> GetTemporaryQrCodeAsync(CancellationToken cancellationToken)
            => SendAsync<TemporaryQrCodeData>(HttpMethod.Get, "api/v1/member/qrCode", null, cancellationToken);

        public Task SendMemberFeedbackAsync(MemberFeedbackData memberFeedbackData)
            => SendMemberFeedbackAsync(memberFeedbackData, CancellationToken.None);

        /// <summary>
        /// MemberFeedbackData has no members, so a non-null argument serializes to {} and null
        /// sends no content.
        /// </summary>
        public Task SendMemberFeedbackAsync(MemberFeedbackData memberFeedbackData, CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Post, "api/v1/member/feedback", memberFeedbackData, cancellationToken);

        public Task FlushMemberCacheAsync()
            => FlushMemberCacheAsync(CancellationToken.None);

        /// <summary>
        /// An untyped DELETE of the member cache; any answer body is discarded.
        /// </summary>
        public Task FlushMemberCacheAsync(CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Delete, "api/v1/member/cache", null, cancellationToken);

        public Task<QuestionnaireAnswersData> GetMemberOnboardingAnswersAsync()
            => GetMemberOnboardingAnswersAsync(CancellationToken.None);

        /// <summary>
        /// Reads the V2 QuestionnaireAnswersData through the alias above, so its questionnaireId
        /// and answers fields are filled.
        /// </summary>
        public Task<QuestionnaireAnswersData> GetMemberOnboardingAnswersAsync(CancellationToken cancellationToken)
            => SendAsync<QuestionnaireAnswersData>(HttpMethod.Get, "api/v1/member/onboarding/answers", null, cancellationToken);

        public Task<MembershipData> GetMembershipAsync()
            => GetMembershipAsync(CancellationToken.None);

        /// <summary>
        /// MembershipData resolves to the V2 type through the using alias, not to a v1 contract.
        /// </summary>
        public Task<MembershipData> GetMembershipAsync(CancellationToken cancellationToken)
            => SendAsync<MembershipData>(HttpMethod.Get, "api/v1/member/membership", null, cancellationToken);

        public Task UpdateMembershipFrozenStatusAsync(MembershipFrozenStatusData frozenStatusData)
            => UpdateMembershipFrozenStatusAsync(frozenStatusData, CancellationToken.None);

        /// <summary>
        /// A PUT whose body is {} for any non-null argument, since MembershipFrozenStatusData has
        /// no members.
        /// </summary>
        public Task UpdateMembershipFrozenStatusAsync(MembershipFrozenStatusData frozenStatusData, CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Put, "api/v1/member/membership/frozenStatus", frozenStatusData, cancellationToken);

        public Task<MembershipWithTimeZoneData> GetMembershipWithTimeZoneAsync()
            => GetMembershipWithTimeZoneAsync(CancellationToken.None);

        /// <summary>
        /// The answer type has no members, so a successful call yields an object with no data.
        /// </summary>
        public Task<MembershipWithTimeZoneData> GetMembershipWithTimeZoneAsync(CancellationToken cancellationToken)
            => SendAsync<MembershipWithTimeZoneData>(HttpMethod.Get, "api/v1/member/membership/withTimeZone", null, cancellationToken);

        public Task<List<MembershipOptionData>> GetMembershipOptionsAsync()
            => GetMembershipOptionsAsync(CancellationToken.None);

        /// <summary>
        /// The options list, resolved to the V2 MembershipOptionData through its alias.
        /// </summary>
        public Task<List<MembershipOptionData>> GetMembershipOptionsAsync(CancellationToken cancellationToken)
            => SendAsync<List<MembershipOptionData>>(HttpMethod.Get, "api/v1/member/membership/options", null, cancellationToken);

        public Task<List<WeeklyActivityTargetData>> GetWeeklyActivityTargetsAsync()
            => GetWeeklyActivityTargetsAsync(CancellationToken.None);

        /// <summary>
        /// Each WeeklyActivityTargetData element keeps no data, since the type has no members.
        /// </summary>
        public Task<List<WeeklyActivityTargetData>> GetWeeklyActivityTargetsAsync(CancellationToken cancellationToken)
            => SendAsync<List<WeeklyActivityTargetData>>(HttpMethod.Get, "api/v1/member/weeklyActivityTargets", null, cancellationToken);

        public Task<WeeklyActivityTargetData> GetNextWeeklyActivityTargetAsync()
            => GetNextWeeklyActivityTargetAsync(CancellationToken.None);

        /// <summary>
        /// A GET on the next target's route; the PATCH below uses the same route.
        /// </summary>
        public Task<WeeklyActivityTargetData> GetNextWeeklyActivityTargetAsync(CancellationToken cancellationToken)
            => SendAsync<WeeklyActivityTargetData>(HttpMethod.Get, "api/v1/member/weeklyActivityTargets/next", null, cancellationToken);

        public Task<WeeklyActivityTargetData> SetMemberNextWeeklyActivityTargetAsync(WeeklyActivityTargetPatchData patchedTarget)
            => SetMemberNextWeeklyActivityTargetAsync(patchedTarget, CancellationToken.None);

        /// <summary>
        /// The PATCH sends {} for any non-null patch, and the returned target keeps no data.
        /// </summary>
        public Task<WeeklyActivityTargetData> SetMemberNextWeeklyActivityTargetAsync(WeeklyActivityTargetPatchData patchedTarget, CancellationToken cancellationToken)
            => SendAsync<WeeklyActivityTargetData>(HttpMethod.Patch, "api/v1/member/weeklyActivityTargets/next", patchedTarget, cancellationToken);

        public Task<WeeklyActivityTargetData> GetCurrentWeeklyActivityTargetAsync()
            => GetCurrentWeeklyActivityTargetAsync(CancellationToken.None);

        /// <summary>
        /// The GET that pairs with the current-target PATCH below.
        /// </summary>
        public Task<WeeklyActivityTargetData> GetCurrentWeeklyActivityTargetAsync(CancellationToken cancellationToken)
            => SendAsync<WeeklyActivityTargetData>(HttpMethod.Get, "api/v1/member/weeklyActivityTargets/current", null, cancellationToken);

        public Task<WeeklyActivityTargetData> SetMemberCurrentWeeklyActivityTargetAsync(WeeklyActivityTargetPatchData patchedTarget)
            => SetMemberCurrentWeeklyActivityTargetAsync(patchedTarget, CancellationToken.None);

        /// <summary>
        /// Same as the next-target PATCH, but on the current route.
        /// </summary>
        public Task<WeeklyActivityTargetData> SetMemberCurrentWeeklyActivityTargetAsync(WeeklyActivityTargetPatchData patchedTarget, CancellationToken cancellationToken)
            => SendAsync<WeeklyActivityTargetData>(HttpMethod.Patch, "api/v1/member/weeklyActivityTargets/current", patchedTarget, cancellationToken);
    }
}
