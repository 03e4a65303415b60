/*
 * Defines the JSON shapes for the personal training offer and for trainer profiles, read by
 * Newtonsoft under the names given in each JsonProperty. The offer nests a tile and a page. The
 * page holds three sections, each a header plus a list. The tile, page and benefits share their
 * title, description and image members through one abstract base. Trainer profiles nest specialist
 * areas, gyms, contact details and two objects that declare no members.
 */
namespace QuaveRa.Training.Api.Gateway
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using NodaTime;

    /// <summary>
    /// The personal training offer: the dashboard tile and the promotion page.
    /// </summary>
    public class Offering
    {
        [JsonProperty("trainerTile")]
        public OfferingTile TrainerTile { get; set; }

        [JsonProperty("trainerPage")]
        public OfferingPage TrainerPage { get; set; }
    }

    /// <summary>
    /// The title, description and feature image that the tile, the page and each benefit carry.
    /// </summary>
    public abstract class OfferingContent
    {
        /// <summary>
        /// Being inherited, these three names sit at the same JSON level in a tile, a page and a
        /// benefit alike.
        /// </summary>
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("featureImageUrl")]
        public string FeatureImageUrl { get; set; }
    }

    public class OfferingTile : OfferingContent
    {
    }

    public class OfferingPage : OfferingContent
    {
        [JsonProperty("trainerBenefits")]
        public OfferingBenefitsData TrainerBenefits { get; set; }

        /// <summary>
        /// This member is itself an object holding a header and a second memberStories array, so
        /// the JSON nests page.memberStories.memberStories; packages nests the same way.
        /// </summary>
        [JsonProperty("memberStories")]
        public OfferingMemberStoryData MemberStories { get; set; }

        [JsonProperty("packages")]
        public OfferingPackageData Packages { get; set; }
    }

    public class OfferingBenefitsData
    {
        [JsonProperty("header")]
        public string Header { get; set; }

        [JsonProperty("benefits")]
        public List<OfferingBenefit> Benefits { get; set; }
    }

    public class OfferingBenefit : OfferingContent
    {
    }

    public class OfferingMemberStoryData
    {
        [JsonProperty("header")]
        public string Header { get; set; }

        [JsonProperty("memberStories")]
        public List<OfferingMemberStory> MemberStories { get; set; }
    }

    public class OfferingMemberStory
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("authorMeta")]
        public string AuthorMeta { get; set; }

        [JsonProperty("videoThumbnailImageUrl")]
        public string VideoThumbnailImageUrl { get; set; }

        [JsonProperty("videoUrl")]
        public string VideoUrl { get; set; }

        /// <summary>
        /// Non-nullable, so a story without an order reads as 0.
        /// </summary>
        [JsonProperty("order")]
        public int Order { get; set; }
    }

    public class OfferingPackageData
    {
        [JsonProperty("header")]
        public string Header { get; set; }

        [JsonProperty("packages")]
        public List<OfferingPackage> Packages { get; set; }
    }

    public class OfferingPackage
    {
        [JsonProperty("heading")]
        public string Heading { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("tag")]
        public string Tag { get; set; }

        [JsonProperty("attributes")]
        public List<OfferingAttribute> Attributes { get; set; }
    }

    public class OfferingAttribute
    {
        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("imageUrl")]
        public string ImageUrl { get; set; }
    }

    /// <summary>
    /// A personal trainer's profile as listed for a gym.
    /// </summary>
    public class PersonalTrainerProfileData
    {
        [JsonProperty("externalId")]
        public string ExternalId { get; set; }

        [JsonProperty("fullname")]
        public string Fullname { get; set; }

        /// <summary>
        /// StringEnumConverter writes the names Male and Female instead of the numbers 0 and 1; a
        /// missing gender reads as Male, the default 0 value.
        /// </summary>
        [JsonProperty("gender")]
        [JsonConverter(typeof(StringEnumConverter))]
        public Gender Gender { get; set; }

        [JsonProperty("bio")]
        public string Bio { get; set; }

        [JsonProperty("profileImageUrl")]
        public string ProfileImageUrl { get; set; }

        /// <summary>
        /// Nullable, so an absent or null flag stays null and is told apart from an explicit false;
        /// IsRemotePt and IsLevel3Qualified work the same way.
        /// </summary>
        [JsonProperty("isFirstSessionFree")]
        public bool? IsFirstSessionFree { get; set; }

        [JsonProperty("isRemotePt")]
        public bool? IsRemotePt { get; set; }

        [JsonProperty("trainerSpecialistAreas")]
        public List<TrainerSpecialistAreaData> TrainerSpecialistAreas { get; set; }

        [JsonProperty("qualifications")]
        public List<string> Qualifications { get; set; }

        [JsonProperty("isLevel3Qualified")]
        public bool? IsLevel3Qualified { get; set; }

        [JsonProperty("associatedGyms")]
        public List<GymData> AssociatedGyms { get; set; }

        /// <summary>
        /// LanguageProfile declares no members, so under Newtonsoft's default handling of unknown
        /// members each entry becomes an empty object and only the count of entries survives.
        /// </summary>
        [JsonProperty("languageProfiles")]
        public List<LanguageProfile> LanguageProfiles { get; set; }

        /// <summary>
        /// Likewise an empty object: all it tells is whether the profile carries a booking entry at
        /// all.
        /// </summary>
        [JsonProperty("appointmentBooking")]
        public AppointmentBookingData AppointmentBooking { get; set; }

        [JsonProperty("contactDetails")]
        public ContactDetailsData ContactDetails { get; set; }
    }

    public enum Gender
    {
        Male,
        Female
    }

    public class TrainerSpecialistAreaData
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class ContactDetailsData
    {
        [JsonProperty("emailAddress")]
        public string EmailAddress { get; set; }

        [JsonProperty("telephoneNumber")]
        public string TelephoneNumber { get; set; }
    }

    /// <summary>
    /// A gym the trainer works at.
    /// </summary>
    public class GymData
    {
        /// <summary>
        /// An integer, unlike the string ids elsewhere in these contracts, so a non-numeric id
        /// fails deserialization.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// A language the trainer speaks; the app reads none of its members.
    /// </summary>
    public class LanguageProfile
    {
    }

    /// <summary>
    /// How a session with the trainer is booked; the app reads none of its members.
    /// </summary>
    public class AppointmentBookingData
    {
    }
}
