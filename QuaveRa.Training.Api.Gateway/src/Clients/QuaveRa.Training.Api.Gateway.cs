using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.Training.Api.Gateway.Clients
{
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.17.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IBodyPartsClient
    {
        System.Threading.Tasks.Task<System.Collections.Generic.List<FitnessTagData>> GetBodyPartCategoriesAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<FitnessTagData>> GetBodyPartCategoriesAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<BodyPartWorkoutsData> GetWorkoutsByBodyPartAsync(string bodyPartId);
        
        System.Threading.Tasks.Task<BodyPartWorkoutsData> GetWorkoutsByBodyPartAsync(string bodyPartId, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<MemberCompletedIndividualWorkoutData>> GetMemberCompletedIndividualWorkoutsAsync(System.DateTime? fromDate, System.DateTime? toDate);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<MemberCompletedIndividualWorkoutData>> GetMemberCompletedIndividualWorkoutsAsync(System.DateTime? fromDate, System.DateTime? toDate, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task SubmitMemberCompletedIndividualWorkoutAsync(MemberCompletedIndividualWorkoutData workout);
        
        System.Threading.Tasks.Task SubmitMemberCompletedIndividualWorkoutAsync(MemberCompletedIndividualWorkoutData workout, System.Threading.CancellationToken cancellationToken);
    }
}

namespace QuaveRa.Training.Api.Gateway.Clients
{
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.17.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IDiagnosticClient
    {
        System.Threading.Tasks.Task GetStatusCodeAsync(int statusCode);
        
        System.Threading.Tasks.Task GetStatusCodeAsync(int statusCode, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<string> GetAcceptLanguageHeaderAsync();
        
        System.Threading.Tasks.Task<string> GetAcceptLanguageHeaderAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<ApiVersionData> GetApiVersionAsync();
        
        System.Threading.Tasks.Task<ApiVersionData> GetApiVersionAsync(System.Threading.CancellationToken cancellationToken);
    }
}

namespace QuaveRa.Training.Api.Gateway.Clients
{
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.17.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IIndividualWorkoutsClient
    {
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingWorkoutCategoryData2>> GetWorkoutCategoriesAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingWorkoutCategoryData2>> GetWorkoutCategoriesAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<TrainingWorkoutsByCategoryData2> GetWorkoutsByCategoryIdAsync(string categoryId);
        
        System.Threading.Tasks.Task<TrainingWorkoutsByCategoryData2> GetWorkoutsByCategoryIdAsync(string categoryId, System.Threading.CancellationToken cancellationToken);
    }
}

namespace QuaveRa.Training.Api.Gateway.Clients
{
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.17.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IPackagesClient
    {
        System.Threading.Tasks.Task<System.Collections.Generic.List<Package>> GetPackagesAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<Package>> GetPackagesAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<PackageFeature>> GetPackageFeaturesAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<PackageFeature>> GetPackageFeaturesAsync(System.Threading.CancellationToken cancellationToken);
    }
}

namespace QuaveRa.Training.Api.Gateway.Clients
{
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.17.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IPersonalTrainersClient
    {
        System.Threading.Tasks.Task<PersonalTraining> GetPersonalTrainerPromoAsync();
        
        System.Threading.Tasks.Task<PersonalTraining> GetPersonalTrainerPromoAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<PersonalTrainerProfileData>> GetPersonalTrainersProfilesAsync(int gymId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<PersonalTrainerProfileData>> GetPersonalTrainersProfilesAsync(int gymId, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<Offering> GetPersonalTrainingOfferingAsync();
        
        System.Threading.Tasks.Task<Offering> GetPersonalTrainingOfferingAsync(System.Threading.CancellationToken cancellationToken);
    }
}

namespace QuaveRa.Training.Api.Gateway.Clients
{
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.17.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IPlansClient
    {
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanGoalData2>> GetGoalsAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanGoalData2>> GetGoalsAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanLevelData2>> GetLevelsAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanLevelData2>> GetLevelsAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanFrequenciesData2>> GetFrequenciesAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanFrequenciesData2>> GetFrequenciesAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanData2>> GetPlanByIdAsync(string planId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanData2>> GetPlanByIdAsync(string planId, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanSummaryData2>> GetPlanSummariesAsync(string goalId, string levelId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanSummaryData2>> GetPlanSummariesAsync(string goalId, string levelId, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<TrainingWorkoutData2> GetWorkoutByIdAsync(string workoutId);
        
        System.Threading.Tasks.Task<TrainingWorkoutData2> GetWorkoutByIdAsync(string workoutId, System.Threading.CancellationToken cancellationToken);
    }
}

namespace QuaveRa.Training.Api.Gateway.Clients
{
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.17.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface ITrainingPlansClient
    {
        System.Threading.Tasks.Task<TrainingPlanStatusData> GetTrainingPlanStatusAsync();
        
        System.Threading.Tasks.Task<TrainingPlanStatusData> GetTrainingPlanStatusAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task GetTrainingPlanRootAsync();
        
        System.Threading.Tasks.Task GetTrainingPlanRootAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanGoalData>> GetTrainingPlanGoalsAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanGoalData>> GetTrainingPlanGoalsAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<TrainingPlanGoalData> GetTrainingPlanGoalAsync(string id);
        
        System.Threading.Tasks.Task<TrainingPlanGoalData> GetTrainingPlanGoalAsync(string id, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanLevelData>> GetTrainingPlanLevelsAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanLevelData>> GetTrainingPlanLevelsAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanFrequencyData>> GetTrainingPlanFrequenciesAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanFrequencyData>> GetTrainingPlanFrequenciesAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanSummaryData>> GetTrainingPlanPlansAsync(string goalId, string levelId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanSummaryData>> GetTrainingPlanPlansAsync(string goalId, string levelId, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<TrainingPlanPlanData> GetTrainingPlanPlanAsync(string id);
        
        System.Threading.Tasks.Task<TrainingPlanPlanData> GetTrainingPlanPlanAsync(string id, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<TrainingPlanWorkoutData> GetTrainingPlanWorkoutAsync(string id);
        
        System.Threading.Tasks.Task<TrainingPlanWorkoutData> GetTrainingPlanWorkoutAsync(string id, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<TrainingPlanExerciseData> GetTrainingPlanExerciseAsync(string id);
        
        System.Threading.Tasks.Task<TrainingPlanExerciseData> GetTrainingPlanExerciseAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<string> GetTrainingPlanImageContentAsync(string resourceName);
        
        System.Threading.Tasks.Task<string> GetTrainingPlanImageContentAsync(string resourceName, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<TrainingPlanMemberSettingsData> GetTrainingPlanMemberSettingsAsync();
        
        System.Threading.Tasks.Task<TrainingPlanMemberSettingsData> GetTrainingPlanMemberSettingsAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task SetTrainingPlanMemberSettingsAsync(TrainingPlanMemberSettingsData settings);
        
        System.Threading.Tasks.Task SetTrainingPlanMemberSettingsAsync(TrainingPlanMemberSettingsData settings, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanMemberPlanData>> GetTrainingPlanMemberPlansAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanMemberPlanData>> GetTrainingPlanMemberPlansAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<TrainingPlanMemberPlanData> StartTrainingPlanMemberPlanAsync(TrainingPlanMemberPlanData plan);
        
        System.Threading.Tasks.Task<TrainingPlanMemberPlanData> StartTrainingPlanMemberPlanAsync(TrainingPlanMemberPlanData plan, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<TrainingPlanMemberPlanData> GetTrainingPlanMemberPlanAsync(string memberPlanId);
        
        System.Threading.Tasks.Task<TrainingPlanMemberPlanData> GetTrainingPlanMemberPlanAsync(string memberPlanId, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<TrainingPlanMemberPlanData> UpdateTrainingPlanMemberPlanAsync(string memberPlanId, TrainingPlanMemberPlanUpdateData update);
        
        System.Threading.Tasks.Task<TrainingPlanMemberPlanData> UpdateTrainingPlanMemberPlanAsync(string memberPlanId, TrainingPlanMemberPlanUpdateData update, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanMemberWorkoutData>> GetTrainingPlanMemberWorkoutsAsync(string memberPlanId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<TrainingPlanMemberWorkoutData>> GetTrainingPlanMemberWorkoutsAsync(string memberPlanId, System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task PostTrainingPlanMemberWorkoutAsync(TrainingPlanMemberWorkoutData workout);
        
        System.Threading.Tasks.Task PostTrainingPlanMemberWorkoutAsync(TrainingPlanMemberWorkoutData workout, System.Threading.CancellationToken cancellationToken);
    }
}

namespace QuaveRa.Training.Api.Gateway.Clients
{
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.17.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IVideosClient
    {
        System.Threading.Tasks.Task<System.Collections.Generic.List<VideoData>> GetInfoAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<VideoData>> GetInfoAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<VideoData>> GetPopularInfoAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<VideoData>> GetPopularInfoAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<MetadataData> GetMetadataAsync();
        
        System.Threading.Tasks.Task<MetadataData> GetMetadataAsync(System.Threading.CancellationToken cancellationToken);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<VideoMemberVideoData>> GetMemberVideosAsync();
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<VideoMemberVideoData>> GetMemberVideosAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.Generic.List<VideoMemberVideoData>> PostMemberVideosAsync(System.Collections.Generic.IEnumerable<VideoMemberVideoUpdateData> videos);

        System.Threading.Tasks.Task<System.Collections.Generic.List<VideoMemberVideoData>> PostMemberVideosAsync(System.Collections.Generic.IEnumerable<VideoMemberVideoUpdateData> videos, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.Generic.List<VideoMemberVideoViewedData>> GetMemberVideosViewedAsync(System.Collections.Generic.IEnumerable<string> targets);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<VideoMemberVideoViewedData>> GetMemberVideosViewedAsync(System.Collections.Generic.IEnumerable<string> targets, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<VideoMemberVideoViewedData> PostMemberVideoViewedAsync(VideoMemberVideoViewedUpdateData video);

        System.Threading.Tasks.Task<VideoMemberVideoViewedData> PostMemberVideoViewedAsync(VideoMemberVideoViewedUpdateData video, System.Threading.CancellationToken cancellationToken);
    }
}
