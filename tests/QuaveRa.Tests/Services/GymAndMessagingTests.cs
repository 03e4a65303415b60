/*
 * Tests GymInfoService, MessagingService and SessionSummaryHelper with Fake collaborators. The gym
 * service sees three gyms, a member whose home gym is Leeds (id 3), and a stubbed gym of interest.
 * The messaging service gets four content cards and a real EventAggregator whose inbox-changed
 * events are counted. The session helper gets a fixed today.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NodaTime;
using Prism.Events;
using QuaveRa.App.Common.Contracts.Contracts;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Helpers.Sessions;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Services.Dates;
using QuaveRa.App.Member.Shared.Services.Gyms;
using QuaveRa.App.Member.Shared.Services.Messaging;
using Xunit;

namespace QuaveRa.Tests.Services
{
    public class GymAndMessagingTests
    {
        /// <summary>
        /// With gymIdOfInterest 0 the service falls back to the home gym, as the theory below
        /// expects.
        /// </summary>
        private static GymInfoService GymInfo(int gymIdOfInterest)
        {
            var gyms = new List<Gym>
            {
                new Gym { Id = 1, Name = "York" }, new Gym { Id = 2, Name = "Bath" }, new Gym { Id = 3, Name = "Leeds" }
            };
            // ToList hands out a fresh copy each call. A detail lookup reads the id from args[0]
            // and gives null for an unknown id.
            var gymsClient = Fake<ICachedGymsClient>.With(
                ("GetAllGymsAsync", _ => Task.FromResult(gyms.ToList())),
                ("GetGymDetailsAsync", args => Task.FromResult(gyms.FirstOrDefault(g => g.Id == (int)args[0]))));
            var memberClient = Fake<ICachedMemberClient>.With(
                ("GetMemberDetailsAsync", _ => Task.FromResult(new MemberDetails { HomeGym = new Gym { Id = 3, Name = "Leeds" } })));
            var settings = Fake<IMemberSettingsProvider>.With(
                ("GetSettingsAsync", _ => Task.FromResult(new MemberSettings { GymIdOfInterest = gymIdOfInterest })));

            return new GymInfoService(gymsClient, memberClient, Fake<ICachedMessagesClient>.With(), settings, Fake<ICachedMembershipClient>.With());
        }

        [Theory]
        [InlineData(1, "York")]
        [InlineData(0, "Leeds")]
        public async Task The_gym_chosen_by_the_member_comes_before_the_home_gym(int chosen, string expected)
        {
            // Id 1 picks York; 0 yields the home gym Leeds.
            Assert.Equal(expected, (await GymInfo(chosen).GetCurrentGymOfInterest()).Name);
        }

        [Fact]
        public async Task Gym_pickers_list_the_home_gym_first_then_the_others_by_name_and_search_keeps_the_groups()
        {
            var service = GymInfo(0);

            var groups = await service.GetAllGroupedGyms("Home", "All");
            // "or" matches only York, so the Home group with Leeds drops out and a single All
            // group holding York remains.
            var found = service.SearchByGymName(groups, "or");

            Assert.Equal(new[] { "Home", "All" }, groups.Select(g => g.GroupTitle));
            // Leeds comes first as the home gym and is not repeated. Bath precedes York although
            // the source list has York first, which proves the sort by name.
            Assert.Equal(new[] { "Leeds", "Bath", "York" }, groups.SelectMany(g => g).Select(g => g.Name));
            Assert.Equal("All", found.Single().GroupTitle);
            Assert.Equal("York", found.Single().Single().Name);
        }

        /// <summary>
        /// The Id combines target and flags so each card differs; the "Target" extra routes a card
        /// to the inbox or the dashboard.
        /// </summary>
        private static ContentCardModel Card(string target, bool read = false, bool dismissed = false) => new ContentCardModel
        {
            Id = target + read + dismissed, IsRead = read, IsDismissed = dismissed,
            Extras = new Dictionary<string, string> { { "Target", target } }
        };

        [Fact]
        public async Task Inbox_counts_unread_cards_aimed_at_it_and_reading_them_clears_the_count()
        {
            // Two inbox cards count as inbox messages, since the dismissed one is excluded. Only
            // the unread one raises the count to 1, and the dashboard card is separate.
            var cards = new List<IContentCard> { Card("Inbox"), Card("Inbox", read: true), Card("Inbox", dismissed: true), Card("DashboardMember") };
            var cardService = Fake<IBrazeContentCardService>.With(("GetCardsAsync", _ => Task.FromResult(cards)));
            var events = new EventAggregator();
            var inboxChanges = 0;
            // A real EventAggregator, so the count reflects events the service actually publishes.
            events.GetEvent<InboxMessagesChangedEvent>().Subscribe(() => inboxChanges++);
            var messaging = new MessagingService(cardService, events);

            await messaging.RefreshAsync();
            var unreadBefore = messaging.UnreadInboxMessagesCount;
            await messaging.MarkMessagesReadAsync(messaging.InboxMessages);

            Assert.Equal(2, messaging.InboxMessages.Count());
            Assert.Single(messaging.DashboardContent);
            Assert.Equal(1, unreadBefore);
            Assert.False(messaging.HasUnreadInboxMessages);
            // Two inbox-changed events in total across the refresh and the marking as read.
            Assert.Equal(2, inboxChanges);
        }

        [Fact]
        public void The_months_summary_counts_the_visits_of_this_month_and_not_of_the_same_month_a_year_ago()
        {
            var today = new LocalDate(2026, 12, 13);
            // Only Today is stubbed; the other collaborators answer with Fake defaults.
            var helper = new SessionSummaryHelper(Fake<INodaDateProvider>.With(("Today", _ => today)), Fake<QuaveRa.App.Common.Configs.IAppConfiguration>.With(), Fake<IDateFormatter>.With(), Fake<QuaveRa.App.Common.Services.ITranslationService>.With());
            // One visit today and one exactly a year earlier, in the same calendar month; only the
            // first may be counted.
            var visits = new List<Session>
            {
                new GymVisitSession { StartTime = today.AtMidnight(), Duration = Duration.FromHours(1) },
                new GymVisitSession { StartTime = today.PlusYears(-1).AtMidnight(), Duration = Duration.FromHours(1) }
            };

            Assert.Equal(1, helper.CalculateCurrentMonthSessionSummaries(visits).GymVisits);
        }
    }
}
