/*
 * Holds onboarding survey answers and two video records.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Models.Onboarding
{
    public class OnboardingDetails
    {
        public int Goal { get; set; }
        public int Experience { get; set; }
        public int Confidence { get; set; }
        /// <summary>
        /// All three answers must be nonzero and the response valid; Goal 2 with Experience 0 gives
        /// false.
        /// </summary>
        public bool HasAnsweredSurvey => HasValidResponse && Experience != 0 && Confidence != 0 && Goal != 0;
        public bool HasSeenSurveyPage { get; set; } = false;
        public bool HasValidResponse { get; set; } = false;
        public OnboardingVideoDetails WelcomeVideo { get; set; }
        public OnboardingVideoDetails DiscoverClassesVideo { get; set; }
    }
}
