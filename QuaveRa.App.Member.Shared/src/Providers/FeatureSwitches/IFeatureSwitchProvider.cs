/*
 * Declares the root of the feature switches: twenty-three read-only properties, one per feature
 * area and each typed to that area's switch interface, plus two separate async population calls.
 * Bookings and Braze nest further subgroups. Activity, Bookings, Braze, BringABuddy, Feedback,
 * GroupBrands and PersonalTraining derive from IGroupedFeatureSwitches, so each of them can report
 * IsAnySwitchEnabled, be populated from parent names and be cleared from memory.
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
    public interface IFeatureSwitchProvider
    {
        IAchievementFeatureSwitches Achievements { get; }

        IActivityFeatureSwitches Activity { get; }

        /// <summary>
        /// Bookings exposes Booked, GymSlots and Sanctions subgroups beneath this property.
        /// </summary>
        IBookingsFeatureSwitches Bookings { get; }

        IBrazeFeatureSwitches Braze { get; }

        IBringABuddyFeatureSwitches BringABuddy { get; }

        IEquipmentGuidesFeatureSwitches EquipmentGuides { get; }

        IFeedbackFeatureSwitches Feedback { get; }

        IGroupBrandsFeatureSwitches GroupBrands { get; }

        IGuestFeatureSwitches Guest { get; }

        IGymFeatureSwitches Gym { get; }

        IHealthFeatureSwitches Health { get; }

        IHelpCentreFeatureSwitches HelpCentre { get; }

        ILiveChatFeatureSwitches LiveChat { get; }

        ILoginFeatureSwitches Login { get; }

        IMemberBenefitsFeatureSwitches MemberBenefits { get; }

        IMembershipFeatureSwitches Membership { get; }

        IMessagesFeatureSwitches Messages { get; }

        IOnboardingFeatureSwitches Onboarding { get; }

        /// <summary>
        /// PersonalTrainer and PersonalTraining are two separate areas with separate interfaces, so
        /// take care which one a switch is read from.
        /// </summary>
        IPersonalTrainerFeatureSwitches PersonalTrainer { get; }

        IPersonalTrainingFeatureSwitches PersonalTraining { get; }

        ISocialMediaFeatureSwitches SocialMedia { get; }

        ITrainingFeatureSwitches Training { get; }

        IOtherFeatureSwitches Other { get; }

        /// <summary>
        /// The two population methods are independent members; nothing in the interface requires
        /// one to run before the other.
        /// </summary>
        Task PopulateDynamicFeatureSwitchesAsync();

        Task PopulateFeatureSwitchesAsync();
    }
}
