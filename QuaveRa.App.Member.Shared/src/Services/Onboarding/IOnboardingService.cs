/*
 * Onboarding state and training plans. It picks the survey page to show as a string, records that
 * the survey was seen, reads and updates OnboardingDetails, and classifies the member as new,
 * rejoiner or existing.
 */
using QuaveRa.App.Member.Shared.Models.Onboarding;
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Onboarding
{
    public interface IOnboardingService
    {
        Task<string> WhichSurveyPageShouldBeShown();

        Task<bool> ShouldGymEssentialsTileBeShown();

        Task UpdateSurveyPageSeen();

        Task<OnboardingDetails> GetDetailsAsync(bool excludeApplicationOfRulesToDetailsIfSurveyAlreadySeen = false);

        /// <summary>
        /// The caller's action receives the OnboardingDetails, and the updated details are
        /// returned.
        /// </summary>
        Task<OnboardingDetails> UpdateDetailsAsync(Action<OnboardingDetails> updateAction);

        Task CreateTrainingPlanAsync();

        /// <summary>
        /// This overload takes all four answers as ints, while IsPotentialTrainingPlanSame allows
        /// null experience and confidence.
        /// </summary>
        Task CreateTrainingPlanAsync(int goal, int experience, int confidence, int frequency);

        Task UpdateQuestionnaireAsync(int goal, int experience, int confidence);

        Task<bool> IsNewMember();

        Task<bool> IsRejoiner();

        Task<bool> IsExistingMember();

        Task<bool> IsPotentialTrainingPlanSame(int goal, int? experience, int? confidence);
    }
}
