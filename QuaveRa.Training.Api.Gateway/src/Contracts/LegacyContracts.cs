namespace QuaveRa.Training.Api.Gateway
{
    using Newtonsoft.Json;
    using QuaveRa.Training.Api.Client.Contracts;

    // Bodies of training API calls that the app never makes (diagnostic api version, plans,
    // individual workout categories, packages, the personal trainer promotion). Where a body has
    // the shape of a training plan contract it is that contract; otherwise no member is read.

    public class ApiVersionData
    {
        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("apiNameId")]
        public string ApiNameId { get; set; }
    }

    public class TrainingPlanGoalData2 : TrainingPlanGoalData
    {
    }

    public class TrainingPlanLevelData2 : TrainingPlanLevelData
    {
    }

    public class TrainingPlanFrequenciesData2 : TrainingPlanFrequencyData
    {
    }

    public class TrainingPlanSummaryData2 : TrainingPlanSummaryData
    {
    }

    public class TrainingPlanData2 : TrainingPlanPlanData
    {
    }

    public class TrainingWorkoutData2 : TrainingPlanWorkoutData
    {
    }

    public class TrainingWorkoutCategoryData2
    {
    }

    public class TrainingWorkoutsByCategoryData2
    {
    }

    public class Package
    {
    }

    public class PackageFeature
    {
    }

    public class PersonalTraining
    {
    }
}
