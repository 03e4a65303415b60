/*
 * Internal keys for parameters passed between pages; every value here is distinct, so no two keys
 * collide in one parameter set. Casing is mixed between camelCase and PascalCase, and several
 * values differ from their field names, so use the constant rather than retyping its text.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    internal static class WellKnownNavigationParameters
    {
        public const string AchievementBadge = "achievementBadge";

        public const string ActivityType = "ActivityType";

        public const string AutoNavigate = "autoNavigate";

        public const string CampaignTag = "CampaignTag";

        /// <summary>
        /// Plain "Category" key; EquipmentGuideCategory and FeedbackCategory are separate keys for
        /// more specific categories.
        /// </summary>
        public const string Category = "Category";

        public const string CloseButtonPath = "closeButtonPath";

        public const string DestinationPathOnBrowserClose = "destinationPathOnBrowserClose";

        public const string Dialog = "Dialog";

        public const string EmailAddress = "emailAddress";

        public const string EntityId = "entityId";

        public const string EquipmentGuideCategory = "equipmentGuideCategory";

        public const string FeedbackCategory = "feedbackCategory";

        public const string FeedbackSent = "feedbackSent";

        public const string FilterData = "FilterData";

        public const string FilterService = "FilterService";

        /// <summary>
        /// Value is "gymAttendanceCurrentId", without the "Gym" the field name has; sender and
        /// receiver must both use this constant.
        /// </summary>
        public const string GymAttendanceCurrentGymId = "gymAttendanceCurrentId";

        public const string HideBackButtonOnFirstWebpage = "hideBackButtonOnFirstWebpage";

        public const string HomeWorkoutData = "HomeWorkoutData";

        public const string IsApiInMaintenanceMode = "IsApiInMaintenanceMode";

        /// <summary>
        /// "isBusy" is camelCase, whereas IsApiInMaintenanceMode above keeps PascalCase in its
        /// value.
        /// </summary>
        public const string IsBusy = "isBusy";

        public const string LinkedActivity = "LinkedActivity";

        public const string LoadFilter = "LoadFilter";

        public const string MediaId = "MediaId";

        public const string MemberAccountForceReset = "MemberAccountForceReset";

        public const string MemberBlockedReason = "MemberBlockedReason";

        /// <summary>
        /// Three member home gym keys, for whether it changed, its id and its name, each in
        /// camelCase.
        /// </summary>
        public const string MemberHomeGymChanged = "memberHomeGymChanged";

        public const string MemberHomeGymId = "memberHomeGymId";

        public const string MemberHomeGymName = "memberHomeGymName";

        public const string MemberStatus = "MemberStatus";

        public const string Mode = "Mode";

        /// <summary>
        /// Long camelCase key whose value matches the field name except for the first letter.
        /// </summary>
        public const string NavigateBackToRootOfATab = "navigateBackToRootOfATab";

        public const string NavigationStack = "navigationStack";

        public const string NewFilter = "NewFilter";

        public const string PersonalTrainerGymId = "PersonalTrainerGymId";

        public const string RefreshData = "RefreshData";

        public const string SelectedActivity = "SelectedActivity";

        public const string SelectedActivityIsStale = "SelectedActivityIsStale";

        /// <summary>
        /// "selectedTab" is a different key from Tab below; the two are not interchangeable.
        /// </summary>
        public const string SelectedTab = "selectedTab";

        public const string Sessions = "sessions";

        public const string SessionSummaries = "sessionSummaries";

        public const string ShowClose = "showClose";

        public const string ShowShare = "showShare";

        public const string Snackbar = "Snackbar";

        public const string PersonalTrainerDetails = "PersonalTrainerDetails";

        public const string StreakModel = "StreakModel";

        public const string AutoBack = "AutoBack";

        public const string Tab = "Tab";

        public const string ToastMessage = "ToastMessage";

        /// <summary>
        /// The four training plan selection keys are single words, Confidence, Experience,
        /// Frequency and Goal, without the TrainingPlanSelected prefix of their field names.
        /// </summary>
        public const string TrainingPlanSelectedConfidence = "Confidence";
        
        public const string TrainingPlanSelectedExperience = "Experience";

        public const string TrainingPlanSelectedFrequency = "Frequency";

        public const string TrainingPlanSelectedGoal = "Goal";

        /// <summary>
        /// Lower camelCase, unlike the PascalCase HomeWorkoutData and VideoData keys.
        /// </summary>
        public const string TrainingPlanWorkoutData = "trainingPlanWorkoutData";

        public const string UpgradeToCore = "upgradeToCore";

        public const string UpgradeToPremium = "upgradeToPremium";

        public const string Url = "url";

        /// <summary>
        /// Value "utmCampaign" drops the Override in the field name, while UtmContentOverride keeps
        /// it in "utmContentOverride".
        /// </summary>
        public const string UtmCampaignOverride = "utmCampaign";

        public const string UtmContentOverride = "utmContentOverride";

        public const string Videos = "Videos";

        public const string VideoData = "VideoData";
    }
}
