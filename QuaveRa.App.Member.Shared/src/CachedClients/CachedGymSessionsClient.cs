/*
 * Wraps three gym-session API calls in the offline cache and maps the API data types to app models
 * through the base class's GetMappedDataFromCache. Each method builds a cache key, picks a cache
 * profile from WellKnownCacheProfiles and passes a delegate that calls the V2 client. The
 * people-in-gym and weekly-session methods also pass a check on the cached data that uses the
 * injected date provider. Four API failure types turn into a null result, so callers must handle
 * null.
 */
using AutoMapper;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V2.Clients;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.WellKnown;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    public sealed class CachedGymSessionsClient : BaseCachedClient, ICachedGymSessionsClient
    {
        private readonly IGymSessionsV2Client _gymSessionsV2Client;
        /// <summary>
        /// Used only inside the cached-data expiry checks of the two per-gym methods.
        /// </summary>
        private readonly IDateProvider _dateProvider;

        protected override string ApiName => "CAPI";

        public CachedGymSessionsClient(IGymSessionsV2Client gymSessionsV2Client,
                                       IOfflineCacheAssistant offlineCacheAssistant,
                                       IMapper mapper,
                                       IDateProvider dateProvider)
            : base(offlineCacheAssistant, mapper)
        {
            _gymSessionsV2Client = gymSessionsV2Client;
            _dateProvider = dateProvider;
        }

        /// <summary>
        /// A null cancellation token becomes CancellationToken.None before it reaches the V2
        /// client.
        /// </summary>
        public async Task<MemberGymSessions> GetMemberGymSessionsAsync(NodaTime.LocalDate? fromDate = null,
                                                                       NodaTime.LocalDate? toDate = null,
                                                                       CancellationToken? cancellationToken = null)
        {
            // ToDateTimeUnspecified gives midnight of that date with DateTimeKind.Unspecified, and
            // a null date stays null.
            DateTime? fromDateTime = fromDate?.ToDateTimeUnspecified();
            DateTime? toDateTime = toDate?.ToDateTimeUnspecified();
            
            try
            {
                // Each date range gets its own cache entry. Null dates leave an empty segment, so
                // a call with no dates uses the key "GetMemberGymSessionsAsync?from=&to=". The
                // DateTime values are formatted with the current culture's default format.
                string cacheKey = $"{nameof(GetMemberGymSessionsAsync)}?from={fromDateTime}&to={toDateTime}";

                // Unlike the per-gym methods, no expiry check on the cached data is passed here.
                MemberGymSessions result = await GetMappedDataFromCache<MemberGymSessionsData, MemberGymSessions>(
                        cacheKey,
                        WellKnownCacheProfiles
                            .GymSessions
                            .GetMemberGymSessions,
                        async () => await _gymSessionsV2Client
                            .GetMemberGymSessionsAsync(fromDateTime,
                                                       toDateTime,
                                                       cancellationToken ?? CancellationToken.None));

                return result;
            }
            catch (ApiExceptionBase ex) when (ex is InternalServerErrorException
            || ex is ConnectionUnavailableException
            || ex is MaintenanceException
            || ex is NotFoundException)
            {
                // The exception filter lets any other ApiExceptionBase subtype, and any non-API
                // exception, propagate unchanged. Only these four types become a null result.
                return null;
            }
        }

        public async Task<PeopleInGym> GetPeopleInGymAsync(int gymId, CancellationToken? cancellationToken = null)
        {
            try
            {
                // The key includes gymId, so each gym is cached separately. The extra lambda asks
                // the cached data whether its refresh has expired against the injected date
                // provider.
                PeopleInGym result = await GetMappedDataFromCache<PeopleInGymData, PeopleInGym>(
                        GetCacheKey(nameof(GetPeopleInGymAsync), gymId.ToString()),
                        WellKnownCacheProfiles
                            .GymSessions
                            .GetPeopleInGym,
                        async () => await _gymSessionsV2Client
                            .GetPeopleInGymAsync(gymId,
                                                 cancellationToken ?? CancellationToken.None),
                        cachedData => cachedData.RefreshHasExpired(_dateProvider));

                return result;
            }
            catch (ApiExceptionBase ex)
            {
                // This is the same four-type rule as GetMemberGymSessionsAsync, written as an if
                // block instead of an exception filter.
                if (ex is InternalServerErrorException
                    || ex is ConnectionUnavailableException
                    || ex is MaintenanceException
                    || ex is NotFoundException)
                {
                    return null;
                }

                // A bare throw rethrows the caught exception with its original stack trace.
                throw;
            }
        }

        public async Task<GymWeeklySession> GetGymWeeklySessionsAsync(int gymId, CancellationToken? cancellationToken = null)
        {
            try
            {
                // This follows the same pattern as GetPeopleInGymAsync, keyed per gymId and with
                // its own cache profile.
                GymWeeklySession result = await GetMappedDataFromCache<GymWeeklySessionData, GymWeeklySession>(
                        GetCacheKey(nameof(GetGymWeeklySessionsAsync), gymId.ToString()),
                        WellKnownCacheProfiles
                            .GymSessions
                            .GetGymWeeklySessions,
                        async () => await _gymSessionsV2Client
                            .GetGymWeeklySessionsAsync(gymId,
                                                        cancellationToken ?? CancellationToken.None),
                        cachedData => cachedData.RefreshHasExpired(_dateProvider));

                return result;
            }
            catch (ApiExceptionBase ex)
            {
                if (ex is InternalServerErrorException
                    || ex is ConnectionUnavailableException
                    || ex is MaintenanceException
                    || ex is NotFoundException)
                {
                    return null;
                }

                throw;
            }
        }
    }
}
