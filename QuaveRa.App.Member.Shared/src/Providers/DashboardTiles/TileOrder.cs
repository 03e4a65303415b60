/*
 * Plain data holder with one integer per dashboard tile or divider, read and written property by
 * property. It performs no sorting or validation: nothing stops two properties from sharing a
 * value, and any property never assigned stays at the int default of 0.
 */
namespace QuaveRa.App.Member.Shared.Providers.DashboardTiles
{
    public class TileOrder
    {
        /// <summary>
        /// Each property is an independent auto-property, so adding a tile means adding a property
        /// here.
        /// </summary>
        public int BrazeNotification { get; set; }
        public int BrazeGymHero { get; set; }
        public int BrazeHealthHero { get; set; }
        public int AppUpgradeNotification { get; set; }
        public int GymNotification { get; set; }
        public int GlobalNotification { get; set; }
        public int RestartMembership { get; set; }
        public int RestartDirectDebit { get; set; }
        public int Unfreeze { get; set; }
        public int DelayedStartEquipment { get; set; }
        public int PreJoinEquipment { get; set; }
        public int Guest { get; set; }
        public int GymSelector { get; set; }
        public int GymInfo { get; set; }
        public int GymBusyness { get; set; }
        public int BrazeGym { get; set; }
        public int EquipmentGuides { get; set; }
        public int PersonalTrainer { get; set; }
        public int PersonalTraining { get; set; }
        public int PinReveal { get; set; }
        public int Feedback { get; set; }
        /// <summary>
        /// Divider entries get a value just like tiles, so they can be placed among the tiles by
        /// the same numbers.
        /// </summary>
        public int YouDivider { get; set; }
        public int BrazeMemberHero { get; set; }
        public int OnboardingWelcomeTile { get; set; }
        public int OnboardingBookInductionTile { get; set; }
        public int AchievementBadge { get; set; }
        public int OnboardingGymEssentials { get; set; }
        public int Training { get; set; }
        public int NextWorkout { get; set; }
        public int DigitalClasses { get; set; }
        public int OnboardingDiscoverActivitiesTile { get; set; }
        public int EquipmentGuidesOnboarding { get; set; }
        public int IndividualWorkoutsTile { get; set; }
        public int Bookings { get; set; }
        public int GymActivity { get; set; }
        public int ExploreActivities { get; set; }
        public int BrazeMember { get; set; }
        public int DayPassUpgrade { get; set; }
        public int UpgradeToStandard { get; set; }
        public int UpgradeToPremium { get; set; }
        public int BringABuddy { get; set; }
        public int MemberBenefits { get; set; }
        /// <summary>
        /// These Watched entries are separate properties from OnboardingWelcomeTile, so each state
        /// can carry its own value.
        /// </summary>
        public int OnboardingWelcomeTileWatched { get; set; }
        public int OnboardingDiscoverClassesTileWatched { get; set; }
        public int YourHealthDivider { get; set; }
        public int ExploreRecipes { get; set; }
        public int SupportAndTips { get; set; }
        public int Nutrition { get; set; }
        public int Workouts { get; set; }
        
        /// <summary>
        /// Four numbered extra slots with no tile-specific name; like every other property they
        /// default to 0 until assigned.
        /// </summary>
        public int BrazeExtra1 { get; set; }
        public int BrazeExtra2 { get; set; }
        public int BrazeExtra3 { get; set; }
        public int BrazeExtra4 { get; set; }
    }
}
