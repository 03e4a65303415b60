/*
 * Holds one member's app settings as a single object that MemberSettingsProvider reads from the
 * persistent cache and writes back whole. Every list and dictionary property starts as an empty
 * instance, so a freshly constructed object can be appended to without null checks. Scalar
 * properties keep their type defaults, except PromptToAddClassToCalendar, which starts true; the
 * ZonedDateTime properties stay null until assigned.
 */
using System;
using System.Collections.Generic;
using NodaTime;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Services.Member;
using QuaveRa.App.Common.Contracts.Models;

namespace QuaveRa.App.Member.Shared.Providers.MemberSettings
{
    public class MemberSettings
    {
        public string PushNotificationToken { get; set; }
        public int GymIdOfInterest { get; set; }
        public bool AppStoreFeedbackSent { get; set; }
        /// <summary>
        /// Several settings come as pairs of LocalDateTime lists, one for logged sessions and one
        /// for prompts, and each holds timestamps without a time zone.
        /// </summary>
        public List<LocalDateTime> LoggedAppSessions { get; set; } = new List<LocalDateTime>();
        public List<LocalDateTime> AppStoreFeedbackPrompts { get; set; } = new List<LocalDateTime>();
        public string LastAppVersion { get; set; }
        public string LastCulture { get; set; }
        public IList<VideoFavourite> DigitalClassesFavourites { get; set; } = new List<VideoFavourite>();
        public IList<IndividualWorkoutFavourite> IndividualWorkoutsFavourites { get; set; } = new List<IndividualWorkoutFavourite>();
        public ZonedDateTime? HomeWorkoutsPageFreeTimestamp { get; set; }
        public ZonedDateTime? HomeWorkoutsPagePaidTimestamp { get; set; }
        public string LastSelectedSignatureClassCategory { get; set; }
        public List<LocalDateTime> LoggedAppSessionsWithNoPushNotificationPreference { get; set; } = new List<LocalDateTime>();
        public List<LocalDateTime> PushNotificationNoPreferencePrompts { get; set; } = new List<LocalDateTime>();
        public List<LocalDateTime> LoggedAppSessionsWithDeniedPushNotificationPreference { get; set; } = new List<LocalDateTime>();
        public List<LocalDateTime> PushNotificationDeniedPreferencePrompts { get; set; } = new List<LocalDateTime>();
        /// <summary>
        /// Keyed by string with an int value; a key that was never set is absent rather than zero,
        /// so reading it through the indexer throws.
        /// </summary>
        public Dictionary<string, int> LastSelectedHomeWorkoutDifficulties { get; set; } = new Dictionary<string, int>();
        public int QrCodeFloatingActionButtonPressedCount { get; set; } = 0;
        public Dictionary<string, LocalDate> UnlockedAchievementsShownTimestamps { get; set; } = new Dictionary<string, LocalDate>();
        public List<String> UnlockedAchievementsPopupShown { get; set; } = new List<string>();
        public List<StreakMilestonePopupShown> StreakMilestonePopupsShown { get; set; } = new List<StreakMilestonePopupShown>();
        public List<PreliminaryStreakPopupShown> PreliminaryStreakPopupShown { get; set; } = new List<PreliminaryStreakPopupShown>();
        /// <summary>
        /// Starts true, unlike the other bool settings, which default to false.
        /// </summary>
        public bool PromptToAddClassToCalendar { get; set;  } = true;
        public BackupQrCode BackupQrCode { get; set; }
        public IList<IndividualWorkoutCompletion> CompletedIndividualWorkouts { get; set; } = new List<IndividualWorkoutCompletion>();
        /// <summary>
        /// Maps an int key to a list of strings; the outer dictionary starts empty, and each inner
        /// list must be created by the code that adds a key.
        /// </summary>
        public IDictionary<int, IList<string>> RandomisedPersonalTrainerExternalIds { get; set; } = new Dictionary<int, IList<string>>();
        public bool TrainingHideWarmingUp { get; set; }
        public bool TrainingHideCoolingDown { get; set; }
    }
}
