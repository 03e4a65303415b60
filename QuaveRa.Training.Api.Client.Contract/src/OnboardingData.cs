/*
 * Groups three onboarding sections as nested objects that Newtonsoft.Json builds as
 * OnboardingWelcomeData, OnboardingDiscoverClassesData and OnboardingExploreClassesData. A section
 * missing from the JSON stays null, so reaching into one needs a null check first.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class OnboardingData
    {
        [global::Newtonsoft.Json.JsonProperty("welcome", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public OnboardingWelcomeData Welcome { get; set; }

        [global::Newtonsoft.Json.JsonProperty("discoverClasses", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public OnboardingDiscoverClassesData DiscoverClasses { get; set; }

        /// <summary>
        /// The Classes list sits one level further down, so this property and that list can each be
        /// null on their own.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("exploreClasses", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public OnboardingExploreClassesData ExploreClasses { get; set; }

    }

}
