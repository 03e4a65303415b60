using QuaveRa.Training.Api.Client.Contracts;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.Training.Api.Client.Gateway.Clients
{
    [GeneratedCode("NSwag", "13.1.2.0 (NJsonSchema v10.0.24.0 (Newtonsoft.Json v12.0.0.0))")]
    public interface ITrainingPlansClient
    {
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanStatusData> GetTrainingPlanStatusAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanStatusData> GetTrainingPlanStatusAsync(CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task GetTrainingPlanRootAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task GetTrainingPlanRootAsync(CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<TrainingPlanGoalData>> GetTrainingPlanGoalsAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<TrainingPlanGoalData>> GetTrainingPlanGoalsAsync(CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanGoalData> GetTrainingPlanGoalAsync(string id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanGoalData> GetTrainingPlanGoalAsync(string id, CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<TrainingPlanLevelData>> GetTrainingPlanLevelsAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<TrainingPlanLevelData>> GetTrainingPlanLevelsAsync(CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<TrainingPlanFrequencyData>> GetTrainingPlanFrequenciesAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<TrainingPlanFrequencyData>> GetTrainingPlanFrequenciesAsync(CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<TrainingPlanSummaryData>> GetTrainingPlanPlansAsync(string goalId, string levelId);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<TrainingPlanSummaryData>> GetTrainingPlanPlansAsync(string goalId, string levelId, CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanPlanData> GetTrainingPlanPlanAsync(string id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanPlanData> GetTrainingPlanPlanAsync(string id, CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanWorkoutData> GetTrainingPlanWorkoutAsync(string id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanWorkoutData> GetTrainingPlanWorkoutAsync(string id, CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanExerciseData> GetTrainingPlanExerciseAsync(string id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanExerciseData> GetTrainingPlanExerciseAsync(string id, CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<string> GetTrainingPlanImageContentAsync(string resourceName);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<string> GetTrainingPlanImageContentAsync(string resourceName, CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanMemberSettingsData> GetTrainingPlanMemberSettingsAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanMemberSettingsData> GetTrainingPlanMemberSettingsAsync(CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task SetTrainingPlanMemberSettingsAsync(TrainingPlanMemberSettingsData settings);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task SetTrainingPlanMemberSettingsAsync(TrainingPlanMemberSettingsData settings, CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<TrainingPlanMemberPlanData>> GetTrainingPlanMemberPlansAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<TrainingPlanMemberPlanData>> GetTrainingPlanMemberPlansAsync(CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanMemberPlanData> StartTrainingPlanMemberPlanAsync(TrainingPlanMemberPlanData plan);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanMemberPlanData> StartTrainingPlanMemberPlanAsync(TrainingPlanMemberPlanData plan, CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanMemberPlanData> GetTrainingPlanMemberPlanAsync(string memberPlanId);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanMemberPlanData> GetTrainingPlanMemberPlanAsync(string memberPlanId, CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanMemberPlanData> UpdateTrainingPlanMemberPlanAsync(string memberPlanId, TrainingPlanMemberPlanUpdateData update);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<TrainingPlanMemberPlanData> UpdateTrainingPlanMemberPlanAsync(string memberPlanId, TrainingPlanMemberPlanUpdateData update, CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<TrainingPlanMemberWorkoutData>> GetTrainingPlanMemberWorkoutsAsync(string memberPlanId);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<TrainingPlanMemberWorkoutData>> GetTrainingPlanMemberWorkoutsAsync(string memberPlanId, CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task PostTrainingPlanMemberWorkoutAsync(TrainingPlanMemberWorkoutData workout);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task PostTrainingPlanMemberWorkoutAsync(TrainingPlanMemberWorkoutData workout, CancellationToken cancellationToken);
    }
}
