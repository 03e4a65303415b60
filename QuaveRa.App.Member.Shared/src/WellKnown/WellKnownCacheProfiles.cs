/*
 * Maps individual data-fetching operations, grouped by feature area, to the cache profile each one
 * uses. Every entry is a static readonly field set once when the class is first used, so it can't
 * be reassigned at runtime, and editing an entry changes it for every caller reading that field.
 * The profiles used are OneMinute, FiveMinutes, FifteenMinutes, Hour and Day.
 */
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownCacheProfiles
    {
        public static class Buddies
        {
            public static readonly CacheProfile GetMemberBuddies = CacheProfile.Day;
            public static readonly CacheProfile GetBuddyShareLink = CacheProfile.Day;
        }

        public static class Bookings
        {
            /// <summary>
            /// The two scheduled-activity lookups share OneMinute while member bookings use Hour.
            /// Each field is independent, so changing one does not affect the others.
            /// </summary>
            public static readonly CacheProfile GetScheduledActivityById = CacheProfile.OneMinute;
            public static readonly CacheProfile GetScheduledActivitiesByGym = CacheProfile.OneMinute;
            public static readonly CacheProfile GetMemberBookings = CacheProfile.Hour;
        }

        public static class Diagnostics
        {
            public static readonly CacheProfile GetApiVersionAsync = CacheProfile.Day;
        }

        public static class EquipmentGuides
        {
            public static readonly CacheProfile GetEquipmentGuidesAsync = CacheProfile.Day;
        }

        public static class Gym
        {
            public static readonly CacheProfile GetAllGyms = CacheProfile.Day;
            public static readonly CacheProfile GetGymDetails = CacheProfile.Day;
        }

        public static class GymSessions
        {
            /// <summary>
            /// GymSessions uses three profiles: FifteenMinutes for the member's sessions,
            /// FiveMinutes for people in the gym and Day for weekly sessions.
            /// </summary>
            public static readonly CacheProfile GetMemberGymSessions = CacheProfile.FifteenMinutes;          
            public static readonly CacheProfile GetPeopleInGym = CacheProfile.FiveMinutes;
            public static readonly CacheProfile GetGymWeeklySessions = CacheProfile.Day;
        }

        public static class Membership
        {
            public static readonly CacheProfile GetMembershipDetails = CacheProfile.Day;
            public static readonly CacheProfile GetMembershipOptions = CacheProfile.Day;
        }

        public static class Member
        {
            public static readonly CacheProfile GetMemberDetails = CacheProfile.Day;
            public static readonly CacheProfile GetPrivileges = CacheProfile.Day;
        }

        public static class Messages
        {
            /// <summary>
            /// The upgrade message uses OneMinute, while global and gym messages use FiveMinutes.
            /// </summary>
            public static readonly CacheProfile GetAppUpgradeMessage = CacheProfile.OneMinute;
            public static readonly CacheProfile GetGlobalMessage = CacheProfile.FiveMinutes;
            public static readonly CacheProfile GetGymMessage = CacheProfile.FiveMinutes;
        }

        public static class PersonalTraining
        {
            public static readonly CacheProfile GetPersonalTrainers = CacheProfile.Day;
            public static readonly CacheProfile GetPersonalTrainerProfileData = CacheProfile.Day;
        }

        public static class Questionnaire
        {
            public static readonly CacheProfile GetQuestionnaireAnswers = CacheProfile.Day;
        }

        public static class Urls
        {
            public static readonly CacheProfile GetUrls = CacheProfile.Day;
        }

        public static class Streaks
        {
            /// <summary>
            /// BuildStreak is listed under an operation name like the other entries and uses Hour.
            /// </summary>
            public static readonly CacheProfile BuildStreak = CacheProfile.Hour;
        }
    }
}
