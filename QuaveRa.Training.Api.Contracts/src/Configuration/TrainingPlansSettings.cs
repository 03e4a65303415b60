namespace QuaveRa.Training.Api.Contracts.Configuration
{
    /// <summary>
    /// Keys under the TrainingPlans section. One holds the feature flag and the other holds the
    /// inactive goal id list.
    /// </summary>
    public class TrainingPlansSettings
    {
        /// <summary>
        /// Key to identify feature state
        /// </summary>
        public const string IsEnabled = "TrainingPlans:IsEnabled";

        /// <summary>
        /// Inactive Goal Ids
        /// </summary>
        public const string InactiveGoalIds = "TrainingPlans:InactiveGoalIds";
    }
}
