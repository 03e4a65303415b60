/*
 * Holds fixed tile identifier strings as public static readonly fields on a static class, read as
 * TileAutomationIdProvider.Name. The values are free text rather than derived from field names,
 * and most end in " Tile". That suffix keeps them distinct from same-named members of
 * AutomationIdProvider: Bookings is "Bookings" there and "Bookings Tile" here. Each field is set
 * once during type initialization and does not change afterwards, and there is no other state or
 * call order.
 */
namespace QuaveRa.App.Member.Automation.Providers
{
    public static class TileAutomationIdProvider
    {
        /// <summary>
        /// These fields are static readonly rather than const, so their values are read at run time
        /// from this type. They cannot appear in switch case labels or attribute arguments, and
        /// callers in other assemblies pick up a changed string without being recompiled.
        /// </summary>
        public static readonly string AchievementBadge = "Achievement Badge Tile";
        /// <summary>
        /// The field name and value differ: ActivityReport returns "Month Activity Overview Tile",
        /// so searching for the field name will not find the text.
        /// </summary>
        public static readonly string ActivityReport = "Month Activity Overview Tile";
        public static readonly string AppUpgradeNotification = "App Upgrade Notification Tile";
        public static readonly string BrazeExtra1 = "Braze Extra 1 Tile";
        public static readonly string BrazeExtra2 = "Braze Extra 2 Tile";
        public static readonly string BrazeExtra3 = "Braze Extra 3 Tile";
        public static readonly string BrazeExtra4 = "Braze Extra 4 Tile";
        public static readonly string BrazeGym = "Braze Gym Tile";
        public static readonly string BrazeGymHero = "Braze Gym Hero Tile";
        public static readonly string BrazeHealthHero = "Braze Health Hero Tile";
        public static readonly string BrazeMember = "Braze Member Tile";
        public static readonly string BrazeMemberHero = "Braze Member Hero Tile";
        public static readonly string BrazeNotification = "Braze Notification Tile";
        public static readonly string BringABuddy = "Bring A Buddy Tile";
        public static readonly string Bookings = "Bookings Tile";
        public static readonly string ClassTimetable = "Class Timetable Tile";
        public static readonly string DayPassUpgrade = "Day Pass Upgrade Tile";
        public static readonly string DelayedStartEquipment = "Delayed Start Equipment Tile";
        public static readonly string DigitalClasses = "Digital Classes Tile";
        public static readonly string EquipmentGuides = "Equipment Guides Tile";
        public static readonly string ExploreClassesTile = "Explore Classes Tile";
        public static readonly string ExploreRecipesTile = "Explore Recipes Tile";
        public static readonly string Feedback = "Feedback Tile";
        public static readonly string FindAGym = "Find A Gym Tile";
        public static readonly string GlobalNotification = "Global Notification Tile";
        public static readonly string Guest = "Guest Tile";
        public static readonly string GymActivity = "Gym Activity Tile";
        public static readonly string GymBusyness = "Gym Busyness Tile";
        /// <summary>
        /// GymEntryQrCode returns "QR Code Reveal Tile", not text built from its name.
        /// </summary>
        public static readonly string GymEntryQrCode = "QR Code Reveal Tile";
        public static readonly string GymInfo = "Gym Info Tile";
        public static readonly string GymSelector = "Gym Selector Tile";
        /// <summary>
        /// This is one of two values without the " Tile" suffix. The other is NoBookings, whose
        /// value "NoBookings" also has no space.
        /// </summary>
        public static readonly string GymNotification = "Gym Notification";
        /// <summary>
        /// The value is singular, "Individual Workout Tile", although the field name is plural.
        /// </summary>
        public static readonly string IndividualWorkoutsTile = "Individual Workout Tile";
        public static readonly string MemberBenefits = "Member Benefits Tile";
        public static readonly string NextWorkout = "Next Workout Tile";
        public static readonly string NoBookings = "NoBookings";
        public static readonly string NutritionTile = "Nutrition Tile";
        public static readonly string OnboardingBookInductionTile = "Onboarding Book Induction Tile";
        /// <summary>
        /// The value says Classes while the field name says Activities, so text matches must use
        /// "Onboarding Discover Classes Tile".
        /// </summary>
        public static readonly string OnboardingDiscoverActivitiesTile = "Onboarding Discover Classes Tile";
        public static readonly string OnboardingGymEssentialsTile = "Onboarding Gym Essentials Tile";
        public static readonly string OnboardingWelcomeTile = "Onboarding Welcome Tile";
        public static readonly string PersonalTrainers = "Personal Trainer Tile";
        public static readonly string PersonalTraining = "Personal Training Tile";
        public static readonly string PinReveal = "Pin Reveal Tile";
        public static readonly string PreJoinEquipment = "Pre Join Equipment Tile";
        public static readonly string QrCodeInfoAlertTile = "QrCode Info Alert Tile";
        public static readonly string RestartDirectDebit = "Restart Direct Debit Tile";
        public static readonly string RestartMembership = "Restart Membership Tile";
        public static readonly string SupportAndTipsTile = "Support And Tips Tile";
        public static readonly string Training = "Training Tile";
        public static readonly string Unfreeze = "Unfreeze Tile";
        public static readonly string UpgradeToPremium = "Upgrade To Premium Tile";
        public static readonly string UpgradeToStandard = "Upgrade To Standard Tile";
        public static readonly string WorkoutsTile = "Workouts Tile";
    }
}
