/*
 * Describes one training goal with an id, name, position, two description texts and four image
 * URIs, bound by Newtonsoft.Json from camelCase keys. All nine members are optional and default to
 * null, and any that are null are left out when the object is written back to JSON. Nothing in the
 * class chooses between the image URIs or the two descriptions; that choice lies with the code
 * reading them.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class TrainingPlanGoalData
    {
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [global::Newtonsoft.Json.JsonProperty("name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Being int?, a goal without "position" gets null, and sorting with
        /// Comparer&lt;int?&gt;.Default, as OrderBy does, puts such goals before all numbered ones.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("position", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Position { get; set; }

        [global::Newtonsoft.Json.JsonProperty("description", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        [global::Newtonsoft.Json.JsonProperty("completedDescription", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CompletedDescription { get; set; }

        [global::Newtonsoft.Json.JsonProperty("imageUri", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ImageUri { get; set; }

        [global::Newtonsoft.Json.JsonProperty("backgroundImageUri", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BackgroundImageUri { get; set; }

        /// <summary>
        /// The active and inactive subscription images are separate strings, and either may be null
        /// while the other is set.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("activeSubscriptionImageUri", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ActiveSubscriptionImageUri { get; set; }

        [global::Newtonsoft.Json.JsonProperty("inactiveSubscriptionImageUri", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InactiveSubscriptionImageUri { get; set; }

    }

}
