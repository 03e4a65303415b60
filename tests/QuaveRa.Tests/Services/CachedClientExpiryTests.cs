/*
 * Exercises CachedMemberClient over real cache, offline and tracking assistants, backed by an
 * in-memory Akavache blob cache and a settable clock. The member API is a Fake that counts calls
 * and returns whatever _server currently produces, so tests change the answer and the clock
 * between calls. They check a day of freshness, stale-while-fetching, invalidation and the toast
 * shown without a connection. A final test checks that UrlService loads again after a failed load.
 * xUnit creates a new class instance per test, so the fields start fresh each time.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Akavache;
using NodaTime;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V2.Clients;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.AppModels.Shared;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.AppModels.Urls;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.Clients.Contracts;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.Helpers.ServerMaintenance;
using QuaveRa.App.Member.Shared.Mapping;
using QuaveRa.App.Member.Shared.Factories;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.Services.Configuration;
using QuaveRa.App.Member.Shared.Services.UI;
using QuaveRa.App.Member.Shared.Services.Tracking.Performance;
using Xunit;
using ITrackingAppCenterService = QuaveRa.App.Common.Services.ITrackingAppCenterService;

namespace QuaveRa.Tests.Services
{
    public class CachedClientExpiryTests
    {
        /// <summary>
        /// Every member derives from Now, so moving Now shifts dates, instants and business days
        /// together. GetCurrentDate ignores the zone passed in.
        /// </summary>
        private sealed class Clock : IDateProvider
        {
            public DateTime Now { get; set; } = new DateTime(2024, 3, 4, 9, 0, 0, DateTimeKind.Utc);
            public LocalDate GetCurrentDate(DateTimeZone zone) => LocalDate.FromDateTime(Now);
            public Instant GetCurrentDateTimeInstant() => Instant.FromDateTimeUtc(Now);
            public DateTime GetCurrentBusinessDay() => Now.Date;
            public DateTime GetCurrentBusinessDateTime() => Now;
            public DateTime UtcNow => Now;
            public DateTimeZone GetCurrentDateTimeZone() => DateTimeZone.Utc;
        }

        private readonly Clock _clock = new Clock();
        private readonly List<string> _toasts = new List<string>();
        /// <summary>
        /// Incremented with Interlocked and read with Volatile, because a refresh after expiry may
        /// call the API off the test's thread.
        /// </summary>
        private int _fetches;
        /// <summary>
        /// Called on each fetch rather than captured once, so a test can switch the server's answer
        /// after the client exists.
        /// </summary>
        private Func<MemberData> _server;

        private CachedMemberClient Client()
        {
            var memberApi = Fake<IMemberV2Client>.With(("GetMemberDetailsAsync", _ =>
            {
                Interlocked.Increment(ref _fetches);
                return Task.FromResult(_server());
            }));
            // args[0] is the message key; the offline test expects exactly one
            // "UnavailableConnection" entry.
            var errors = Fake<IErrorMessageHelper>.With(("ShowToastErrorMessageFromKeyAsync", args =>
            {
                _toasts.Add((string)args[0]);
                return Task.CompletedTask;
            }));
            var tokens = new TokenRefreshAssistant(null, null);
            // An in-memory cache keeps nothing across tests or client instances.
            var cache = new LocalCacheManager(new InMemoryBlobCache());
            // The offline assistant shares the cache and the test clock, so expiry is judged
            // against _clock.Now.
            var offline = new OfflineCacheAssistant(cache, _clock, Fake<ITrackingAppCenterService>.With(), Fake<IMemoryCacheAssistant>.With(),
                tokens, errors, new ServerMaintenanceHelper(), Fake<IPerformanceTracker>.With());
            // Member, shared and gym configurations are needed because MemberData carries a nested
            // GymData home gym.
            var mapper = MapperProvider.GetMapper(new MemberMappingConfig(), new SharedMappingConfig(), new GymMappingConfig());
            var tracking = new TrackingAssistant(Fake<ITrackingAppCenterService>.With(), Fake<QuaveRa.App.Member.Shared.Services.Platform.IBackgroundTaskService>.With(), tokens, errors, new ServerMaintenanceHelper());

            return new CachedMemberClient(memberApi, tracking, cache, offline, mapper);
        }

        /// <summary>
        /// The pin tells stored and refetched answers apart, for example "1111" before and "2222"
        /// after.
        /// </summary>
        private static MemberData Member(string pin) => new MemberData { GymAccessPin = pin, HomeGym = new GymData { Id = 3, Name = "Leeds" } };

        /// <summary>
        /// Polls at most 100 times, 20 ms apart (about 2 s), and returns early once the count is
        /// reached. It never fails on timeout; the asserts that follow do.
        /// </summary>
        private async Task WaitForFetches(int count)
        {
            for (var i = 0; i < 100 && Volatile.Read(ref _fetches) < count; i++)
            {
                await Task.Delay(20);
            }
        }

        [Fact]
        public async Task Member_details_come_from_the_api_once_and_then_from_the_cache_for_a_day()
        {
            _server = () => Member("1111");
            var client = Client();

            var first = await client.GetMemberDetailsAsync();
            // 23 hours is under a day, so the second call must be served from the cache and
            // _fetches stays 1.
            _clock.Now = _clock.Now.AddHours(23);
            var second = await client.GetMemberDetailsAsync();

            Assert.Equal("1111", first.GymAccessPin);
            Assert.Equal("Leeds", first.HomeGym.Name);
            Assert.Equal("1111", second.GymAccessPin);
            Assert.Equal(1, _fetches);
        }

        [Fact]
        public async Task After_a_day_the_stored_details_are_shown_while_fresh_ones_are_fetched()
        {
            _server = () => Member("1111");
            var client = Client();
            await client.GetMemberDetailsAsync();

            _server = () => Member("2222");
            // 25 hours puts the stored entry past a day. The call still returns the old "1111"
            // while a new fetch starts.
            _clock.Now = _clock.Now.AddHours(25);
            var stale = await client.GetMemberDetailsAsync();
            await WaitForFetches(2);
            // The counter rises when the fake API is entered, before its result is stored. The
            // extra delay gives the refresh time to write "2222".
            await Task.Delay(50);
            var fresh = await client.GetMemberDetailsAsync();

            Assert.Equal("1111", stale.GymAccessPin);
            Assert.Equal("2222", fresh.GymAccessPin);
        }

        [Fact]
        public async Task Invalidated_details_are_fetched_again()
        {
            _server = () => Member("1111");
            var client = Client();
            await client.GetMemberDetailsAsync();

            _server = () => Member("2222");
            // After invalidation the next call must reach the API again, giving 2 fetches and the
            // new pin.
            await client.InvalidateMemberDetailsAsync();
            var details = await client.GetMemberDetailsAsync();

            Assert.Equal("2222", details.GymAccessPin);
            Assert.Equal(2, _fetches);
        }

        [Fact]
        public async Task Without_a_connection_nothing_is_returned_and_the_member_is_told()
        {
            // Every fetch throws ConnectionUnavailableException; the client must return null and
            // raise the toast instead of throwing.
            _server = () => throw new ConnectionUnavailableException();

            var details = await Client().GetMemberDetailsAsync();

            Assert.Null(details);
            Assert.Equal(new[] { "UnavailableConnection" }, _toasts);
        }

        [Fact]
        public async Task A_url_load_that_failed_does_not_stop_the_next_one()
        {
            var calls = 0;
            Urls stored = null;
            // The first call returns a faulted task and later calls succeed, so only a second load
            // can set the cache.
            var client = Fake<IUrlClient>.With(("GetUrlsAsync", _ => ++calls == 1 ? Task.FromException<Urls>(new HttpRequestException("offline")) : Task.FromResult(new Urls())));
            // A property setter reaches Fake as "set_Urls", since only "get_" is stripped; the
            // handler captures the stored value.
            var service = new UrlService(Fake<IUrlClientFactory>.With(("UrlClient", _ => client)), Fake<IDelayService>.With(), Fake<IUrlsCache>.With(("set_Urls", args => stored = (Urls)args[0])));

            // The failure surfaces to the caller; the next load must still call the client rather
            // than keep the failed result.
            await Assert.ThrowsAsync<HttpRequestException>(() => service.LoadDataAsync());
            await service.LoadDataAsync();

            Assert.NotNull(stored);
        }
    }
}
