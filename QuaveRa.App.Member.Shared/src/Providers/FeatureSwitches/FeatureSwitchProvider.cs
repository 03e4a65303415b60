/*
 * Holds one switch group object per app feature area, all supplied through the constructor, and
 * drives their population. PopulateFeatureSwitchesAsync first runs a synchronous pass for four
 * groups. It then runs the dynamic pass, which empties the caches of twenty groups and refills
 * them by awaiting each group's async populate in turn. Several groups hold nested switch objects
 * and pass clearing and population on to them. GroupBrands, Login and PersonalTrainer are neither
 * cleared nor dynamically refreshed here, so they keep whatever their synchronous pass stored.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Achievements.FeatureSwitches;
using QuaveRa.App.Member.Shared.EquipmentGuides.FeatureSwitches;
using QuaveRa.App.Member.Shared.PersonalTraining.FeatureSwitches;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Activity;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Bookings;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Braze;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.BringABuddy;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Feedback;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.GroupBrands;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Guest;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Gym;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Health;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.HelpCentre;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.LiveChat;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Login;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.MemberBenefits;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Membership;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Messages;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Onboarding;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Other;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.PersonalTrainer;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.SocialMedia;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Training;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches
{
    public sealed class FeatureSwitchProvider : IFeatureSwitchProvider
    {
        public IAchievementFeatureSwitches Achievements { get; }
        public IActivityFeatureSwitches Activity { get; }
        public IBookingsFeatureSwitches Bookings { get; }
        public IBrazeFeatureSwitches Braze { get; }
        public IBringABuddyFeatureSwitches BringABuddy { get; }
        public IEquipmentGuidesFeatureSwitches EquipmentGuides { get; }
        public IFeedbackFeatureSwitches Feedback { get; }
        public IGroupBrandsFeatureSwitches GroupBrands { get; }
        public IGuestFeatureSwitches Guest { get; }
        public IGymFeatureSwitches Gym { get; }
        public IHealthFeatureSwitches Health { get; }
        public IHelpCentreFeatureSwitches HelpCentre { get; }
        public ILiveChatFeatureSwitches LiveChat { get; }
        public ILoginFeatureSwitches Login { get; }
        public IMemberBenefitsFeatureSwitches MemberBenefits { get; }
        public IMembershipFeatureSwitches Membership { get; }
        public IMessagesFeatureSwitches Messages { get; }
        public IOnboardingFeatureSwitches Onboarding { get; }
        public IPersonalTrainerFeatureSwitches PersonalTrainer { get; }
        public IPersonalTrainingFeatureSwitches PersonalTraining { get; }
        public ISocialMediaFeatureSwitches SocialMedia { get; }
        public ITrainingFeatureSwitches Training { get; }
        public IOtherFeatureSwitches Other { get; }

        /// <summary>
        /// Guards the dynamic pass against overlapping runs. It is a plain field set before the
        /// first await, so a call that arrives while a run is suspended at an await sees it as
        /// true.
        /// </summary>
        private bool _isPopulating = false;

        /// <summary>
        /// Stores each group as given and populates nothing itself. Switches therefore read false
        /// until PopulateFeatureSwitchesAsync runs, except in groups that fill themselves in their
        /// own constructors, as PersonalTrainer does.
        /// </summary>
        public FeatureSwitchProvider(IAchievementFeatureSwitches achievements,
                                     IActivityFeatureSwitches activity,
                                     IBookingsFeatureSwitches bookings,
                                     IBrazeFeatureSwitches braze,
                                     IBringABuddyFeatureSwitches bringABuddy,
                                     IEquipmentGuidesFeatureSwitches equipmentGuides,
                                     IFeedbackFeatureSwitches feedback,
                                     IGroupBrandsFeatureSwitches groupBrands,
                                     IGuestFeatureSwitches guest,
                                     IGymFeatureSwitches gym,
                                     IHealthFeatureSwitches health,
                                     IHelpCentreFeatureSwitches helpCentre,
                                     ILiveChatFeatureSwitches liveChat,
                                     ILoginFeatureSwitches login,
                                     IMemberBenefitsFeatureSwitches memberBenefits,
                                     IMembershipFeatureSwitches membership,
                                     IMessagesFeatureSwitches messages,
                                     IOnboardingFeatureSwitches onboarding,
                                     IPersonalTrainerFeatureSwitches personalTrainer,
                                     IPersonalTrainingFeatureSwitches personalTraining,
                                     ISocialMediaFeatureSwitches socialMedia,
                                     ITrainingFeatureSwitches training,
                                     IOtherFeatureSwitches other)
        {
            Achievements = achievements;
            Activity = activity;
            Bookings = bookings;
            Braze = braze;
            BringABuddy = bringABuddy;
            EquipmentGuides = equipmentGuides;
            Feedback = feedback;
            GroupBrands = groupBrands;
            Guest = guest;
            Gym = gym;
            Health = health;
            HelpCentre = helpCentre;
            LiveChat = liveChat;
            Login = login;
            MemberBenefits = memberBenefits;
            Membership = membership;
            Messages = messages;
            Onboarding = onboarding;
            PersonalTrainer = personalTrainer;
            PersonalTraining = personalTraining;
            SocialMedia = socialMedia;
            Training = training;
            Other = other;
        }

        public async Task PopulateDynamicFeatureSwitchesAsync()
        {
            // A second call during a run returns a completed task at once without waiting for the
            // first run, so its caller can go on to read switches that are still being refilled.
            if (_isPopulating)
                return;

            try
            {
                _isPopulating = true;
                // Clearing comes first so that a group whose gate is now off, and which therefore
                // resolves nothing, reads false everywhere instead of keeping values from an
                // earlier run.
                ClearInMemoryFeatureSwitches();

                // Groups are awaited one at a time in this order. If one throws, the rest are
                // skipped and stay cleared, and the exception reaches the caller after the finally
                // block resets the flag.
                await Achievements.PopulateFeatureSwitchValuesAsync();
                await Activity.PopulateFeatureSwitchValuesAsync();
                await Bookings.PopulateFeatureSwitchValuesAsync();
                await Braze.PopulateFeatureSwitchValuesAsync();
                await BringABuddy.PopulateFeatureSwitchValuesAsync();
                await EquipmentGuides.PopulateFeatureSwitchValuesAsync();
                await Feedback.PopulateFeatureSwitchValuesAsync();
                await Guest.PopulateFeatureSwitchValuesAsync();
                await Gym.PopulateFeatureSwitchValuesAsync();
                await Health.PopulateFeatureSwitchValuesAsync();
                await HelpCentre.PopulateFeatureSwitchValuesAsync();
                await LiveChat.PopulateFeatureSwitchValuesAsync();
                await MemberBenefits.PopulateFeatureSwitchValuesAsync();
                await Membership.PopulateFeatureSwitchValuesAsync();
                await Messages.PopulateFeatureSwitchValuesAsync();
                await Onboarding.PopulateFeatureSwitchValuesAsync();
                await Other.PopulateFeatureSwitchValuesAsync();
                await PersonalTraining.PopulateFeatureSwitchValuesAsync();
                await SocialMedia.PopulateFeatureSwitchValuesAsync();
                await Training.PopulateFeatureSwitchValuesAsync();
            }
            finally
            {
                // Reset in finally so a failed run does not block every later refresh.
                _isPopulating = false;
            }
        }

        /// <summary>
        /// Synchronous values are set before the dynamic pass. Health appears in both lists, so
        /// what its synchronous pass stored is emptied by the clear step, and what remains depends
        /// on what its async populate resolves.
        /// </summary>
        public async Task PopulateFeatureSwitchesAsync()
        {
            PopulateLocalFeatureSwitches();
            await PopulateDynamicFeatureSwitchesAsync();
        }

        /// <summary>
        /// Lists the same twenty groups as the dynamic pass. A group added to one list but not the
        /// other would either be refilled over stale values or cleared without being refilled.
        /// Nested groups are cleared through each group's own override.
        /// </summary>
        private void ClearInMemoryFeatureSwitches()
        {
            Achievements.ClearInMemoryFeatureSwitches();
            Activity.ClearInMemoryFeatureSwitches();
            Bookings.ClearInMemoryFeatureSwitches();
            Braze.ClearInMemoryFeatureSwitches();
            BringABuddy.ClearInMemoryFeatureSwitches();
            EquipmentGuides.ClearInMemoryFeatureSwitches();
            Feedback.ClearInMemoryFeatureSwitches();
            Guest.ClearInMemoryFeatureSwitches();
            Gym.ClearInMemoryFeatureSwitches();
            Health.ClearInMemoryFeatureSwitches();
            HelpCentre.ClearInMemoryFeatureSwitches();
            LiveChat.ClearInMemoryFeatureSwitches();
            MemberBenefits.ClearInMemoryFeatureSwitches();
            Membership.ClearInMemoryFeatureSwitches();
            Messages.ClearInMemoryFeatureSwitches();
            Onboarding.ClearInMemoryFeatureSwitches();
            Other.ClearInMemoryFeatureSwitches();
            PersonalTraining.ClearInMemoryFeatureSwitches();
            SocialMedia.ClearInMemoryFeatureSwitches();
            Training.ClearInMemoryFeatureSwitches();
        }

        /// <summary>
        /// Calls the synchronous populate of four groups. PersonalTrainer also runs this from its
        /// constructor, so here it rewrites the same key from the current defaults.
        /// </summary>
        private void PopulateLocalFeatureSwitches()
        {
            GroupBrands.PopulateFeatureSwitchValues();
            Health.PopulateFeatureSwitchValues();
            Login.PopulateFeatureSwitchValues();
            PersonalTrainer.PopulateFeatureSwitchValues();
        }
    }
}
