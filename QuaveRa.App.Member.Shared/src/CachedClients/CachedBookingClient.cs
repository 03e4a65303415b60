/*
 * Caches booking reads from the V2 gateway through the base mapping helpers, converting contract
 * data such as MemberScheduledActivityData into app models. Booking, cancelling and server-side
 * cache deletion go through the tracking assistant. Each read passes a predicate that decides when
 * a stored envelope needs an immediate refresh: scheduled activities use the envelope's refresh
 * expiry, and member bookings use IsBookingDataInvalid. The Invalidate methods clear local entries
 * by key or by stored type, so they must match the key strings and envelope types the reads use. A
 * null cancellation token is replaced with CancellationToken.None on every gateway call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.Api.Gateway.V2.Clients;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Cache.Old.Models;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.WellKnown;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    public sealed class CachedBookingClient : BaseCachedClient, ICachedBookingClient
    {
        private readonly IBookingV2Client _bookingV2Client;
        private readonly ITrackingAssistant _trackingAssistant;
        private readonly ILocalCacheManager _localCacheManager;
        private readonly IDateProvider _dateProvider;

        protected override string ApiName => "CAPI";

        public CachedBookingClient(IBookingV2Client bookingV2Client,
            IOfflineCacheAssistant offlineCacheAssistant,
            ITrackingAssistant trackingAssistant,
            ILocalCacheManager localCacheManager,
            IDateProvider dateProvider,
            IMapper mapper) : base(offlineCacheAssistant, mapper)
        {
            _bookingV2Client = bookingV2Client;
            _trackingAssistant = trackingAssistant;
            _localCacheManager = localCacheManager;
            _dateProvider = dateProvider;
            // Set once here so tracked booking calls carry the "CAPI" name.
            _trackingAssistant.ApiName = ApiName;
        }

        public Task<MemberScheduledActivity> GetScheduledActivityByIdAsync(string scheduledActivityId, CancellationToken? cancellationToken = null)
        {
            var cacheKey = GetCacheKey(nameof(GetScheduledActivityByIdAsync), scheduledActivityId);
            return GetMappedDataFromCache<MemberScheduledActivityData, MemberScheduledActivity>(cacheKey, WellKnownCacheProfiles.Bookings.GetScheduledActivityById,
                async () => await _bookingV2Client.GetScheduledActivityByIdAsync(scheduledActivityId, cancellationToken ?? CancellationToken.None),
                cachedData => cachedData.RefreshHasExpired(_dateProvider));
        }

        public Task<List<MemberScheduledActivity>> GetScheduledActivitiesByGymAsync(int gymId, CancellationToken? cancellationToken = null)
        {
            var cacheKey = GetCacheKey(nameof(GetScheduledActivitiesByGymAsync), gymId.ToString());
            return GetMappedDataFromCache<List<MemberScheduledActivityData>, List<MemberScheduledActivity>>(cacheKey, WellKnownCacheProfiles.Bookings.GetScheduledActivitiesByGym,
                async () => await _bookingV2Client.GetScheduledActivitiesByGymAsync(gymId, cancellationToken ?? CancellationToken.None),
                cachedData => cachedData.RefreshHasExpired(_dateProvider));
        }

        public Task<MemberBookings> GetMemberBookingsAsync(CancellationToken? cancellationToken = null)
        {
            // Uses the bare method name with no trailing hyphen, unlike GetCacheKey output;
            // InvalidateMemberBookingsCacheAsync relies on this exact string.
            var cacheKey = nameof(GetMemberBookingsAsync);
            return GetMappedDataFromCache<MemberBookingsData, MemberBookings>(cacheKey, WellKnownCacheProfiles.Bookings.GetMemberBookings,
                async () => await _bookingV2Client.GetMemberBookingsAsync(cancellationToken ?? CancellationToken.None),
                IsBookingDataInvalid);
        }

        public Task<BookScheduledActivityActionResult> BookMemberOntoScheduledActivityAsync(string scheduledActivityId, CancellationToken? cancellationToken = null)
        {
            var cacheKey = GetCacheKey(nameof(BookMemberOntoScheduledActivityAsync), scheduledActivityId);
            // Tracked under a key that includes the activity id, with false as the extra Track
            // argument that the delete calls leave out.
            return _trackingAssistant.Track(async () => await _bookingV2Client.BookMemberOntoScheduledActivityAsync(scheduledActivityId, cancellationToken ?? CancellationToken.None), cacheKey, false);
        }

        public Task<CancelMemberBookingActionResult> CancelMemberBookingAsync(string bookingId, CancellationToken? cancellationToken = null)
        {
            var cacheKey = GetCacheKey(nameof(CancelMemberBookingAsync), bookingId);
            return _trackingAssistant.Track(async () => await _bookingV2Client.CancelMemberBookingAsync(bookingId, cancellationToken ?? CancellationToken.None), cacheKey, false);
        }

        public Task<DeleteBookingsCacheActionResult> DeleteMemberBookingsCacheAsync(CancellationToken? cancellationToken = null)
        {
            return _trackingAssistant.Track(async () => await _bookingV2Client.DeleteMemberBookingsCacheAsync(cancellationToken ?? CancellationToken.None), nameof(DeleteMemberBookingsCacheAsync));
        }

        public Task<DeleteScheduledActivityCacheActionResult> DeleteScheduledActivitiesCacheAsync(string scheduledActivityId, CancellationToken? cancellationToken = null)
        {
            // The tracking key is the bare method name, so it does not include
            // scheduledActivityId.
            return _trackingAssistant.Track(async () => await _bookingV2Client.DeleteScheduledActivitiesCacheAsync(scheduledActivityId, cancellationToken ?? CancellationToken.None), nameof(DeleteScheduledActivitiesCacheAsync));
        }

        public async Task InvalidateScheduledActivitiesCacheAsync(string scheduledActivityId = null)
        {
            // Clears every stored envelope of the single and list scheduled-activity types, which
            // covers entries for all ids and gyms rather than one key.
            await _localCacheManager.InvalidateAllObjectsAsync<CacheEnvelope<MemberScheduledActivity>>();
            await _localCacheManager.InvalidateAllObjectsAsync<CacheEnvelope<List<MemberScheduledActivity>>>();
        }

        public Task InvalidateMemberBookingsCacheAsync()
        {
            return _localCacheManager.InvalidateAsync(nameof(GetMemberBookingsAsync));
        }

        /// <summary>
        /// Returns true when the envelope, its cached object or AllBookings is null, or when any
        /// booking's activity start is at or before the current business time. For example, a
        /// booking starting at 09:00 checked at 09:30 triggers a refresh. An empty booking list is
        /// kept, since Any finds nothing.
        /// </summary>
        private bool IsBookingDataInvalid(ICacheEnvelope<MemberBookings> bookingsData)
        {
            return bookingsData?.CacheObject?.AllBookings == null || bookingsData.CacheObject.AllBookings.Any(c => c.ScheduledActivity.StartDateTime.ToDateTimeUnspecified() <= _dateProvider.GetCurrentBusinessDateTime());
        }
    }
}
