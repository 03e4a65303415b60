/*
 * Wraps three customer API v2 gym session routes: the member's gym sessions over an optional date
 * range, the people in a gym, and a gym's weekly sessions. Each is a GET with its inputs in the
 * query and a null body. It is sent through SendAsync with the injected v2 preprocessor and
 * response processor.
 */
namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.Interfaces;
    using QuaveRa.Api.Contracts.V2;

    /// <summary>
    /// The member's gym visits and activities, and how busy a gym is.
    /// </summary>
    public class GymSessionsV2Client : V2ClientBase, IGymSessionsV2Client
    {
        public GymSessionsV2Client(IHttpClientProvider httpClientProvider, IRequestPreprocessorV2 requestPreprocessor, IResponseProcessorV2 responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<MemberGymSessionsData> GetMemberGymSessionsAsync(DateTime? fromDate, DateTime? toDate)
            => GetMemberGymSessionsAsync(fromDate, toDate, CancellationToken.None);

        /// <summary>
        /// fromDate and toDate are nullable and passed to WithQuery as they are. How a null bound
        /// or the date format ends up in the query is decided there.
        /// </summary>
        public Task<MemberGymSessionsData> GetMemberGymSessionsAsync(DateTime? fromDate, DateTime? toDate, CancellationToken cancellationToken)
            => SendAsync<MemberGymSessionsData>(HttpMethod.Get, WithQuery("api/v2/gymSessions/member", ("fromDate", fromDate), ("toDate", toDate)), null, cancellationToken);

        public Task<PeopleInGymData> GetPeopleInGymAsync(int gymId)
            => GetPeopleInGymAsync(gymId, CancellationToken.None);

        public Task<PeopleInGymData> GetPeopleInGymAsync(int gymId, CancellationToken cancellationToken)
            => SendAsync<PeopleInGymData>(HttpMethod.Get, WithQuery("api/v2/gymSessions/peopleInGym", ("gymId", gymId)), null, cancellationToken);

        public Task<GymWeeklySessionData> GetGymWeeklySessionsAsync(int gymId)
            => GetGymWeeklySessionsAsync(gymId, CancellationToken.None);

        /// <summary>
        /// Uses the same gymId query pair as the people-in-gym call, on the weekly route.
        /// </summary>
        public Task<GymWeeklySessionData> GetGymWeeklySessionsAsync(int gymId, CancellationToken cancellationToken)
            => SendAsync<GymWeeklySessionData>(HttpMethod.Get, WithQuery("api/v2/gymSessions/weekly", ("gymId", gymId)), null, cancellationToken);
    }
}
