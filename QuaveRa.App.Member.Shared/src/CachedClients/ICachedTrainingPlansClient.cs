using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    /// <summary>
    /// Training plan data backed by a cache; the writes clear the cached member data they change.
    /// </summary>
    public interface ICachedTrainingPlansClient
    {
        Task<List<TrainingPlanGoalData>> GetTrainingPlanGoalsAsync();

        Task<TrainingPlanGoalData> GetTrainingPlanGoalAsync(string goalId);

        Task<List<TrainingPlanLevelData>> GetTrainingPlanLevelsAsync();

        Task<List<TrainingPlanFrequencyData>> GetTrainingPlanFrequenciesAsync();

        Task<List<TrainingPlanSummaryData>> GetTrainingPlanPlansAsync(string goalId, string levelId);

        Task<TrainingPlanPlanData> GetTrainingPlanPlanAsync(string planId);

        Task<TrainingPlanMemberSettingsData> GetTrainingPlanMemberSettingsAsync();

        Task SetTrainingPlanMemberSettingsAsync(TrainingPlanMemberSettingsData settings);

        Task<List<TrainingPlanMemberPlanData>> GetTrainingPlanMemberPlansAsync();

        Task<TrainingPlanMemberPlanData> GetTrainingPlanMemberPlanAsync(string memberPlanId);

        Task<TrainingPlanMemberPlanData> StartTrainingPlanMemberPlanAsync(TrainingPlanMemberPlanData plan);

        Task<TrainingPlanMemberPlanData> UpdateTrainingPlanMemberPlanAsync(string memberPlanId, TrainingPlanMemberPlanUpdateData update);

        /// <summary>
        /// The member's completed workouts for one plan, or for every plan when memberPlanId is null.
        /// </summary>
        Task<List<TrainingPlanMemberWorkoutData>> GetTrainingPlanMemberWorkoutsAsync(string memberPlanId = null);

        Task PostTrainingPlanMemberWorkoutAsync(TrainingPlanMemberWorkoutData workout);
    }
}
