/*
 * Async contract for training plans: it lists goals, levels and frequencies; creates, starts,
 * cancels and updates a member's plan; and fetches the next workout. Every member returns a Task,
 * including NextWorkOut, GetAvailableTrainingPlans and CancelActiveTrainingPlan, which lack the
 * Async suffix and still must be awaited.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Services.Training
{
    public interface ITrainingPlanService
    {
        /// <summary>
        /// Takes a member plan id, as NextWorkOut does. StartTrainingPlanAsync and
        /// CancelTrainingPlanAsync take a plan id instead.
        /// </summary>
        Task<TrainingPlanUI> GetTrainingPlanAsync(string memberPlanId);

        Task<List<TrainingPlanSummaryData>> GetAvailableTrainingPlans(string goalId, string levelId);

        Task<TrainingPlanMemberPlanData> StartTrainingPlanAsync(string planId);

        Task<TrainingPlanMemberPlanData> CancelTrainingPlanAsync(string planId);
        
        Task<List<TrainingPlanGoalData>> GetTrainingPlanGoalsAsync();

        Task<TrainingPlanGoalData> GetTrainingPlanGoalAsync(string goalId);

        Task<string> GetSelectedGoalIdAsync();
        
        Task<TrainingPlanGoalDataUI> GetSelectedGoalAsync();

        Task<TrainingLevelDataUI> GetSelectedLevelAsync();

        Task<TrainingWorkoutFrequencyDataUI> GetSelectedFrequencyAsync();
        
        Task<List<TrainingLevelDataUI>> GetLevelsAsync();

        Task<WorkoutUI> NextWorkOut(string memberPlanId);

        Task<string> GetActiveTrainingPlanAsync();

        Task MarkWorkoutComplete(WorkoutUI workout, TrainingPlanGoalDataUI selectedGoal);

        Task<List<TrainingWorkoutFrequencyDataUI>> GetWorkoutFrequenciesAsync();

        Task<int> GetTrainingPlanWorkoutFrequencyCountAsync();

        Task<bool> HasActivePlanAsync();

        /// <summary>
        /// Takes one id of each kind that WellKnownTrainingPlanIds holds constants for: goal, level
        /// and frequency.
        /// </summary>
        Task<bool> CreateTrainingPlanAsync(string goalId, string levelId, string frequencyId);
        
        Task CancelActiveTrainingPlan();

        Task UpdateFrequencyAsync(string frequencyId);

        Task UpdateSettingsAsync(TrainingPlanMemberSettingsData settings);
    }
}
