/*
 * Top-level container that Newtonsoft.Json fills from one JSON object holding lookup lists of
 * class categories, class types and training plan types, plus single nested sections for
 * onboarding and for signature, new and popular classes. Each member is optional and independent
 * of the others, so any subset of keys may be present and the missing ones stay null. The lists
 * keep JSON order and have no index, so finding an entry by id means a linear search through the
 * list.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class ResourceMetadataData
    {
        /// <summary>
        /// A class type's CategoryId is held only as a string, and nothing here guarantees that it
        /// matches the Id of an entry in this list.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("classCategories", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.List<ClassCategoryData> ClassCategories { get; set; }

        [global::Newtonsoft.Json.JsonProperty("classTypes", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.List<ClassTypeData> ClassTypes { get; set; }

        [global::Newtonsoft.Json.JsonProperty("trainingPlanTypes", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.List<TrainingPlanTypeData> TrainingPlanTypes { get; set; }

        [global::Newtonsoft.Json.JsonProperty("onboarding", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public OnboardingData Onboarding { get; set; }

        [global::Newtonsoft.Json.JsonProperty("signatureClasses", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public SignatureClassesData SignatureClasses { get; set; }

        [global::Newtonsoft.Json.JsonProperty("newClasses", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public NewClassesData NewClasses { get; set; }

        [global::Newtonsoft.Json.JsonProperty("popularClasses", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public PopularClassesData PopularClasses { get; set; }

    }

}
