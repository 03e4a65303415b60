/*
 * Tests check that the dashboard tile visibility rules set IsVisible from member status, home gym
 * status, an active training plan and feature switches, and that the workouts tile view model
 * loads its content cards. Each rule is built from fakes that are configured per member name with
 * a lambda. Each rule is then run against settings from Member, and the test asserts on the
 * IsVisible of the details it returns.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Helpers.Navigation;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Braze;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Guest;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Other;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Training;
using QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Workouts;
using Xunit;

namespace QuaveRa.Tests.Services
{
    public class TileVisibilityRuleTests
    {
        /// <summary>
        /// Shared by every rule under test; its config carries an empty TileOrder.
        /// </summary>
        private static readonly IDashboardConfigProvider Dashboard = Fake<IDashboardConfigProvider>.With(
            ("Config", _ => new DashboardConfig { TileOrder = new TileOrder() }));

        /// <summary>
        /// Every switch reached through the Guest, Other and Training.Plans providers returns the
        /// same value, so one argument turns all of them on or off together. The nested lambdas use
        /// _, __ and ___ so their parameter names don't clash with the enclosing lambdas.
        /// </summary>
        private static IFeatureSwitchProvider Switches(bool on) => Fake<IFeatureSwitchProvider>.With(
            ("Guest", _ => Fake<IGuestFeatureSwitches>.With(("ShowTile", __ => on))),
            ("Other", _ => Fake<IOtherFeatureSwitches>.With(("ShowDelayedStartTile", __ => on), ("ShowPrejoinTile", __ => on))),
            ("Training", _ => Fake<ITrainingFeatureSwitches>.With(("Plans", __ => Fake<ITrainingPlansFeatureSwitches>.With(
                ("ShowNextWorkoutTile", ___ => on), ("ShowTile", ___ => on))))));

        /// <summary>
        /// MembershipLevel defaults to Standard. The home gym Id of 7 matches the gym that HomeGym
        /// returns.
        /// </summary>
        private static TileVisibilitySettings Member(MemberStatus status, MembershipLevel level = MembershipLevel.Standard) => new TileVisibilitySettings
        {
            Member = new MemberDetails { MemberStatus = status, HomeGym = new Gym { Id = 7 } },
            MembershipLevel = level
        };

        /// <summary>
        /// Returns gym 7 with the given status whatever the argument, so only the status steers the
        /// equipment tile rules.
        /// </summary>
        private static ICachedGymsClient HomeGym(GymStatus status) => Fake<ICachedGymsClient>.With(
            ("GetGymDetailsAsync", _ => Task.FromResult(new Gym { Id = 7, Status = status })));

        /// <summary>
        /// The plan result is fixed by the argument, so only that flag separates the next workout
        /// and training outcomes.
        /// </summary>
        private static ITrainingPlanService ActivePlan(bool active) => Fake<ITrainingPlanService>.With(
            ("HasActivePlanAsync", _ => Task.FromResult(active)));

        /// <summary>
        /// With every switch on, only member status decides here: Guest gives a visible tile and
        /// Active a hidden one.
        /// </summary>
        [Theory]
        [InlineData(MemberStatus.Guest, true)]
        [InlineData(MemberStatus.Active, false)]
        public async Task The_guest_tile_shows_to_guests_only(MemberStatus status, bool visible)
        {
            var details = await new GuestTileVisibilityRule(Switches(true), Dashboard).Run(Member(status));

            Assert.Equal(visible, details.IsVisible);
        }

        [Fact]
        public async Task A_switched_off_tile_stays_hidden()
        {
            // The member is a guest, so only the switches being off can hide the tile.
            var details = await new GuestTileVisibilityRule(Switches(false), Dashboard).Run(Member(MemberStatus.Guest));

            Assert.False(details.IsVisible);
        }

        [Fact]
        public async Task A_suspended_member_sees_no_tile_even_one_for_all_members()
        {
            // One rule instance serves both runs, so the two results differ only by member status.
            var rule = new NextWorkoutTileVisibilityRule(Switches(true), Dashboard, ActivePlan(true));

            Assert.False((await rule.Run(Member(MemberStatus.Suspended))).IsVisible);
            Assert.True((await rule.Run(Member(MemberStatus.Active))).IsVisible);
        }

        /// <summary>
        /// A pending member with a Preopen gym gets the pre-join tile and not the delayed start
        /// tile; with an Open gym it is the reverse.
        /// </summary>
        [Theory]
        [InlineData(GymStatus.Preopen, true, false)]
        [InlineData(GymStatus.Open, false, true)]
        public async Task A_pending_member_gets_the_pre_join_or_the_delayed_start_tile_by_gym_status(GymStatus gymStatus, bool preJoin, bool delayedStart)
        {
            var settings = Member(MemberStatus.Pending);

            // Each rule gets its own HomeGym fake with the same status, so both decide from
            // identical inputs.
            var preJoinDetails = await new PreJoinEquipmentTileVisibilityRule(Switches(true), Dashboard, HomeGym(gymStatus)).Run(settings);
            var delayedDetails = await new DelayedStartEquipmentTileVisibilityRule(Switches(true), Dashboard, HomeGym(gymStatus)).Run(settings);

            Assert.Equal(preJoin, preJoinDetails.IsVisible);
            Assert.Equal(delayedStart, delayedDetails.IsVisible);
        }

        [Fact]
        public async Task The_delayed_start_tile_is_for_pending_members_only()
        {
            // The gym is Open, which gives a pending member the delayed start tile, so the hidden
            // result comes from the Active status.
            var details = await new DelayedStartEquipmentTileVisibilityRule(Switches(true), Dashboard, HomeGym(GymStatus.Open)).Run(Member(MemberStatus.Active));

            Assert.False(details.IsVisible);
        }

        /// <summary>
        /// An active plan shows the next workout tile and hides the training tile; without one the
        /// outcome flips.
        /// </summary>
        [Theory]
        [InlineData(true, true, false)]
        [InlineData(false, false, true)]
        public async Task Next_workout_and_training_tiles_split_on_an_active_plan(bool activePlan, bool nextWorkout, bool training)
        {
            var settings = Member(MemberStatus.Active);

            var nextDetails = await new NextWorkoutTileVisibilityRule(Switches(true), Dashboard, ActivePlan(activePlan)).Run(settings);
            var trainingDetails = await new TrainingTileVisibilityRule(Switches(true), Dashboard, ActivePlan(activePlan)).Run(settings);

            Assert.Equal(nextWorkout, nextDetails.IsVisible);
            Assert.Equal(training, trainingDetails.IsVisible);
        }

        [Fact]
        public async Task The_workouts_tile_loads_its_tips_with_workouts_on_and_nutrition_off()
        {
            // The single card targets DashboardHealthWorkouts through its Target extra.
            var tip = new ContentCardModel { Extras = new Dictionary<string, string> { ["Target"] = "DashboardHealthWorkouts" } };
            // The Braze switches turn workouts on and nutrition off. The messaging fake returns
            // only the one tip card.
            var tile = new WorkoutsTileViewModel(Fake<IMessagingService>.With(("DashboardContent", _ => new IContentCard[] { tip })), Fake<IViewModelBaseServices>.With(
                ("EventAggregator", _ => new Prism.Events.EventAggregator()), ("NavigationHelper", _ => Fake<INavigationHelper>.With()), ("TranslationService", _ => Fake<ITranslationService>.With()),
                ("FeatureSwitchProvider", _ => Fake<IFeatureSwitchProvider>.With(("Braze", __ => Fake<IBrazeFeatureSwitches>.With(("ShowWorkoutsTile", ___ => true), ("ShowNutritionTile", ___ => false)))))));

            await tile.LoadDataAsync();

            // Assert.Equal compares the two sequences element by element, so Workouts must hold
            // exactly that one card.
            Assert.Equal(new IContentCard[] { tip }, tile.Workouts);
        }
    }
}
