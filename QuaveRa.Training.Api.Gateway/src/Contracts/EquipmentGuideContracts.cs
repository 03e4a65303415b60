/*
 * Plain Newtonsoft data shapes for the equipment guide: a category holds its text, an image URL
 * and a machines array, and each machine carries its own name, image URL and video URL.
 */
namespace QuaveRa.Training.Api.Gateway
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using NodaTime;

    /// <summary>
    /// A category of gym equipment and its machines with their videos.
    /// </summary>
    public class EquipmentCategory
    {
        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("primaryImageUrl")]
        public string PrimaryImageUrl { get; set; }

        /// <summary>
        /// A category without a machines member leaves this null rather than empty.
        /// </summary>
        [JsonProperty("machines")]
        public List<EquipmentMachine> Machines { get; set; }
    }

    public class EquipmentMachine
    {
        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("primaryImageUrl")]
        public string PrimaryImageUrl { get; set; }

        [JsonProperty("videoUrl")]
        public string VideoUrl { get; set; }
    }
}
