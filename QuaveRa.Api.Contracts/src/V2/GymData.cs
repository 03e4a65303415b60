/*
 * Customer API gym contracts. GymData nests LocationData, which in turn nests AddressData and
 * GeoLocationData. GymDistanceData pairs a GymData with a distance for searches near a postcode.
 * Newtonsoft maps each property by its JsonProperty name.
 */
namespace QuaveRa.Api.Contracts.V2
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using NodaTime;

    /// <summary>
    /// A gym as the customer API returns it; nested objects map onto the app's Gym model by name.
    /// </summary>
    public class GymData
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Read and written as the enum member's name, not its number, through StringEnumConverter.
        /// </summary>
        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public GymStatus Status { get; set; }

        /// <summary>
        /// Kept as the raw zone id string; nothing here turns it into a NodaTime zone.
        /// </summary>
        [JsonProperty("timeZone")]
        public string TimeZone { get; set; }

        [JsonProperty("location")]
        public LocationData Location { get; set; }

        [JsonProperty("gymAccess")]
        public GymAccessData GymAccess { get; set; }

        [JsonProperty("contactInfo")]
        public ContactData ContactInfo { get; set; }
    }

    public class LocationData
    {
        [JsonProperty("address")]
        public AddressData Address { get; set; }

        [JsonProperty("geoLocation")]
        public GeoLocationData GeoLocation { get; set; }
    }

    /// <summary>
    /// PersonData.Address also uses this type, so a change here alters both the gym JSON and the
    /// person JSON.
    /// </summary>
    public class AddressData
    {
        [JsonProperty("line1")]
        public string Line1 { get; set; }

        [JsonProperty("line2")]
        public string Line2 { get; set; }

        [JsonProperty("line3")]
        public string Line3 { get; set; }

        [JsonProperty("town")]
        public string Town { get; set; }

        [JsonProperty("county")]
        public string County { get; set; }

        [JsonProperty("postcode")]
        public string Postcode { get; set; }
    }

    /// <summary>
    /// GymDistanceData: a gym found near a postcode and its distance.
    /// </summary>
    public class GymDistanceData
    {
        [JsonProperty("gym")]
        public GymData Gym { get; set; }

        /// <summary>
        /// A double in kilometres; a missing value deserializes as 0.
        /// </summary>
        [JsonProperty("distanceInKm")]
        public double DistanceInKm { get; set; }
    }
}
