/*
 * Summarizes a training plan with its id, its name and goal and level ids as strings; the ids are
 * not resolved to TrainingPlanGoalData or TrainingPlanLevelData objects here, and any of the four
 * may be null when its key is missing.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class TrainingPlanSummaryData
    {
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [global::Newtonsoft.Json.JsonProperty("name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Holds only the goal's id, not the goal's own data.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("goalId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GoalId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("levelId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LevelId { get; set; }

    }

}
