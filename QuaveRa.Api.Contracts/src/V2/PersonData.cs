/*
 * Guest sign-up contracts. PersonData holds a person's details and is reused unchanged as the
 * guest validation body. GuestData wraps it with a primary gym id and a consent flag, and serves
 * as the creation body. Both action results report a message id, whether the person exists, and a
 * list of field errors.
 */
namespace QuaveRa.Api.Contracts.V2
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using NodaTime;

    public class PersonData
    {
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// A NodaTime LocalDate, written as an ISO year-month-day string under the NodaTime
        /// serializer settings; default Newtonsoft settings can't read it.
        /// </summary>
        [JsonProperty("dateOfBirth")]
        public LocalDate DateOfBirth { get; set; }

        [JsonProperty("contactDetails")]
        public ContactData ContactDetails { get; set; }

        [JsonProperty("address")]
        public AddressData Address { get; set; }
    }

    /// <summary>
    /// A guest to create: personal details, primary gym and marketing consent.
    /// </summary>
    public class GuestData
    {
        [JsonProperty("personalDetails")]
        public PersonData PersonalDetails { get; set; }

        /// <summary>
        /// An int, so a missing value reads as gym 0.
        /// </summary>
        [JsonProperty("primaryGymId")]
        public int PrimaryGymId { get; set; }

        [JsonProperty("hasSubscribedToMarketingMessages")]
        public bool HasSubscribedToMarketingMessages { get; set; }
    }

    /// <summary>
    /// Body of guest/validate: the person's details.
    /// </summary>
    public class ValidateGuestRequestData : PersonData
    {
    }

    /// <summary>
    /// Body of the guest creation call.
    /// </summary>
    public class CreateGuestRequestData : GuestData
    {
    }

    public class FieldValidationErrorResponse
    {
        [JsonProperty("fieldName")]
        public string FieldName { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }

    public class ValidateGuestActionResult
    {
        [JsonProperty("messageId")]
        public string MessageId { get; set; }

        [JsonProperty("exists")]
        public bool Exists { get; set; }

        /// <summary>
        /// Null when the JSON omits the list, so callers must check for null as well as for an
        /// empty list.
        /// </summary>
        [JsonProperty("validationErrors")]
        public List<FieldValidationErrorResponse> ValidationErrors { get; set; }
    }

    public class CreateGuestActionResult
    {
        [JsonProperty("messageId")]
        public string MessageId { get; set; }

        [JsonProperty("exists")]
        public bool Exists { get; set; }

        /// <summary>
        /// Only the creation result has this field; the validation result does not.
        /// </summary>
        [JsonProperty("guestPin")]
        public string GuestPin { get; set; }

        [JsonProperty("validationErrors")]
        public List<FieldValidationErrorResponse> ValidationErrors { get; set; }
    }
}
