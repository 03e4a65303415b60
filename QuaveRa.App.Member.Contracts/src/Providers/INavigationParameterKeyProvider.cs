/*
 * Supplies the string keys under which values are passed between pages during navigation. The keys
 * cover auth tokens, browser page behavior, class selection, filters, training plan pages,
 * feedback, membership upgrades and UTM overrides. Only the key string links the page that stores
 * a value to the page that reads it, so both sides must use the same property.
 */
namespace QuaveRa.App.Member.Contracts.Providers
{
    /// <summary>
    /// Each property is one key. Adding a property here means that every implementation must supply
    /// a string for it.
    /// </summary>
    public interface INavigationParameterKeyProvider
    {
        /// <summary>
        /// The properties are sorted alphabetically by ordinal comparison; placing new keys in that
        /// order keeps the list easy to scan.
        /// </summary>
        string AchievementBadge { get; }
        string AlertMessage { get; }
        string AuthToken { get; }
        string AuthTokenUrl { get; }
        string AutoNavigate { get; }
        string CampaignTag { get; }
        string ClassType { get; }
        string CloseButtonPath { get; }
        string DestinationPathOnBrowserClose { get; }
        string EmailAddress { get; }
        string EndOfDeepLink { get; }
        string EntityId { get; }
        string FeedbackCategory { get; }
        string FeedbackSent { get; }
        string FilterService { get; }
        string GymAttendanceCurrentDay { get; }
        string GymAttendanceCurrentGymId { get; }
        string HideBackButtonOnFirstWebpage { get; }
        string HomeWorkoutData { get; }
        string IsBusy { get; }
        string LinkedClass { get; }
        string LoadFilter { get; }
        string MemberAccountForceReset { get; }
        string MemberBlockedReason { get; }
        string MemberHomeGymChanged { get; }
        string MemberHomeGymId { get; }
        string MemberHomeGymName { get; }
        string MemberStatus { get; }
        string NavigationStack { get; }
        string NewFilter { get; }
        string PromptReview { get; }
        string RefreshData { get; }
        string SelectedClass { get; }
        string SelectedClassIsStale { get; }
        string SelectedTab { get; }
        string ShowClose { get; }
        string ShowShare { get; }
        string SuppressWorkoutPlansExplanationPage { get; }
        string Tab { get; }
        string ToastMessage { get; }
        string TrainingPlanSelectedFrequency { get; }
        string TrainingPlanSelectedGoal { get; }
        string TrainingPlanSelectedLevel { get; }
        string TrainingPlanTabPageSelectedTab { get; }
        string TrainingPlanWorkoutCompleteData { get; }
        string TrainingPlanWorkoutData { get; }
        string TrainingPlansRestPageData { get; }
        string TrainingPlansSetLevelPageData { get; }
        string UpdatedWeeklyGymVisitTarget { get; }
        string UpgradeSubscription { get; }
        string UpgradeToCore { get; }
        string UpgradeToPremium { get; }
        string Url { get; }
        string UtmCampaignOverride { get; }
        string UtmContentOverride { get; }
        string VideoCategory { get; }
        string Videos { get; }
    }
}
