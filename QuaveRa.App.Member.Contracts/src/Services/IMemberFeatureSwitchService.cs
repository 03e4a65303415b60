/*
 * Exposes the app's feature switches as get-only booleans, one for each feature, tile, tab or menu
 * item. The interface has no setter and no lookup by key, so each new switch is a new property
 * here. Names follow three patterns: Enable for features, Show for single screen elements, and a
 * Visible or Enabled suffix for a few others.
 */
namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IMemberFeatureSwitchService
    {
        bool ClassesTileVisible { get; }

        bool EnableAchievements { get; }

        /// <summary>
        /// EnableBraze and the three ShowBraze properties are separate members, and nothing in this
        /// interface derives one from another.
        /// </summary>
        bool EnableBraze { get; }

        bool EnableBringABuddy { get; }

        bool EnableFacebook { get; }

        bool EnableFeedback { get; }

        /// <summary>
        /// Freezing and unfreezing go through different flags, EnableFreezeMembership and
        /// ShowUnfreezeMembership, with ShowFrozenTile as a third, separate flag.
        /// </summary>
        bool EnableFreezeMembership { get; }

        bool EnableGuestSignUp { get; }

        bool EnableGymAccessSlots { get; }

        bool EnableMemberBenefits { get; }

        /// <summary>
        /// EnableOnboarding is a separate member from the four ShowOnboarding flags further down.
        /// </summary>
        bool EnableOnboarding { get; }

        bool EnableOnlineShop { get; }

        bool EnablePasswordLogin { get; }

        bool EnablePurchaseFob { get; }

        bool EnableWelcomeAdvert { get; }

        bool NextWorkoutTileVisible { get; }

        bool ShowAchievementBadgeTile { get; }

        bool ShowAchievementsSubTab { get; }

        bool ShowActivityReportTile { get; }

        bool ShowBrazeHeroTile { get; }

        bool ShowBrazeNotificationTile { get; }

        bool ShowBrazeTile { get; }

        bool ShowChangeHomeGym { get; }

        bool ShowClassTimetableTile { get; }

        bool ShowClassVideoFilterFAB { get; }

        bool ShowDayPassUpgradeTile { get; }

        bool ShowDelayedStartTile { get; }

        bool ShowEditContactDetails { get; }

        bool ShowExploreClassesTile { get; }

        bool ShowExtraBanner { get; }

        bool ShowExtraBenefits { get; }

        bool ShowFindAGymTile { get; }

        bool ShowFrozenTile { get; }

        bool ShowGuestTile { get; }

        bool ShowGymActivityTile { get; }

        bool ShowGymBusynessTile { get; }

        bool ShowGymEntryQrCodeTile { get; }

        bool ShowGymInfoTile { get; }

        bool ShowGymMembershipTile { get; }

        bool ShowGymNotification { get; }

        bool ShowHelpCentre { get; }

        bool ShowDigitalClassesTile { get; }

        bool ShowInbox { get; }

        bool ShowLeavingInfo { get; }

        bool ShowLiveChat { get; }

        bool ShowMemberBenefitsTile { get; }

        bool ShowMemberNotification { get; }

        bool ShowMultiGymAccessMenuItem { get; }

        /// <summary>
        /// The three OnTrainingTab flags cover new, popular and signature classes, each on its own.
        /// </summary>
        bool ShowNewClassesOnTrainingTab { get; }

        bool ShowOnboardingDiscoverClassesTile { get; }

        bool ShowOnboardingGymEssentialsTile { get; }

        bool ShowOnboardingSurveyPage { get; }

        bool ShowOnboardingWelcomeTile { get; }

        bool ShowPeopleInClassesOnBusynessTile { get; }

        bool ShowPersonalTrainerTile { get; }

        bool ShowPinTile { get; }

        bool ShowPopularClassesOnTrainingTab { get; }

        bool ShowPopupMessages { get; }

        bool ShowPreJoinTile { get; }

        bool ShowQrCodeFloatingActionButton { get; }

        bool ShowRestartDirectDebitTile { get; }

        bool ShowSignatureClassesOnTrainingTab { get; }

        bool ShowSingleColumnDashboard { get; }

        bool ShowSupportAndTipsTile { get; }

        bool ShowUnfreezeMembership { get; }

        bool ShowUpgradeMembership { get; }

        bool ShowVideoClasses { get; }

        bool ShowWhatsAppSupport { get; }

        bool TrainingPlansEnabled { get; }

        bool WelcomeBackTilesVisible { get; }
    }
}
