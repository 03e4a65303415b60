using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NodaTime;
using NodaTime.Text;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace QuaveRa.Api.Contracts
{
    /// <summary>
    /// Brand header key
    /// </summary>
    public static class WellKnownHeaders
    {
        public const string PureBrand = "X-PureBrand";
    }
    
}

namespace QuaveRa.Api.Contracts.Interfaces
{
    using System.Net.Http;
    
    /// <summary>
    /// Base uri abstraction
    /// </summary>
    public interface IBaseUriProvider
    {
        /// <summary>
        /// Gets the base uri.
        /// </summary>
        /// <returns>The base uri.</returns>
        System.Uri GetBaseUri();
    }
    
    /// <summary>
    /// Brand header interface
    /// </summary>
    public interface IBrandHeaderProvider
    {
        /// <summary>
        /// Gets brand PureBrand request header asynchronously.
        /// </summary>
        System.Threading.Tasks.Task<string> GetBrandHeaderAsync();
    }
}

namespace QuaveRa.Api.Contracts.V2
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class GeoLocationData 
    {
    
        [JsonProperty("longitude", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public double? Longitude { get; set; }
    
        [JsonProperty("latitude", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public double? Latitude { get; set; }
    
    
        public string ToJson() 
        {
            return JsonConvert.SerializeObject(this);
        }
    
        public static GeoLocationData FromJson(string data)
        {
            return JsonConvert.DeserializeObject<GeoLocationData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class GymAccessData 
    {
    
        [JsonProperty("accessOptions", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public GymAccessOptionsData AccessOptions { get; set; }
    
        [JsonProperty("openingHours", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public OpeningHoursData OpeningHours { get; set; }
    
        [JsonProperty("standardOpeningTimes", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public List<DayTimeRestrictionData> StandardOpeningTimes { get; set; }
    
        [JsonProperty("reopenDate", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public ZonedDateTime? ReopenDate { get; set; }
    
    
        public string ToJson() 
        {
            return JsonConvert.SerializeObject(this);
        }
    
        public static GymAccessData FromJson(string data)
        {
            return JsonConvert.DeserializeObject<GymAccessData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class GymAccessOptionsData 
    {
    
        [JsonProperty("pinAccess", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public bool? PinAccess { get; set; }
    
        [JsonProperty("qrCodeAccess", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public bool? QrCodeAccess { get; set; }
    
    
        public string ToJson() 
        {
            return JsonConvert.SerializeObject(this);
        }
    
        public static GymAccessOptionsData FromJson(string data)
        {
            return JsonConvert.DeserializeObject<GymAccessOptionsData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class OpeningHoursData 
    {
    
        [JsonProperty("isAlwaysOpen", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public bool? IsAlwaysOpen { get; set; }
    
        [JsonProperty("openingHours", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public List<string> OpeningHours { get; set; }
    
    
        public string ToJson() 
        {
            return JsonConvert.SerializeObject(this);
        }
    
        public static OpeningHoursData FromJson(string data)
        {
            return JsonConvert.DeserializeObject<OpeningHoursData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class DayTimeRestrictionData 
    {
    
        [JsonProperty("dayOfWeek", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public DayOfWeek? DayOfWeek { get; set; }
    
        [JsonProperty("startTime", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public Duration StartTime { get; set; }
    
        [JsonProperty("endTime", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public Duration EndTime { get; set; }

        [JsonProperty("isHoliday", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public bool IsHoliday { get; set; }
    
    
        public string ToJson() 
        {
            return JsonConvert.SerializeObject(this);
        }
    
        public static DayTimeRestrictionData FromJson(string data)
        {
            return JsonConvert.DeserializeObject<DayTimeRestrictionData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum AppointmentType 
    {
    
        [EnumMember(Value = "Class")]
        Class = 0,
        
        [EnumMember(Value = "Induction")]
        Induction = 1,
        
        [EnumMember(Value = "Digital")]
        Digital = 2,
        
        [EnumMember(Value = "GymSlot")]
        GymSlot = 3,
        
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class Era 
    {
    
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public string Name { get; set; }
    
    
        public string ToJson() 
        {
            return JsonConvert.SerializeObject(this);
        }
    
        public static Era FromJson(string data)
        {
            return JsonConvert.DeserializeObject<Era>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class ContactData 
    {
    
        [JsonProperty("phoneNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public string PhoneNumber { get; set; }
    
        [JsonProperty("emailAddress", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public string EmailAddress { get; set; }
    
    
        public string ToJson() 
        {
            return JsonConvert.SerializeObject(this);
        }
    
        public static ContactData FromJson(string data)
        {
            return JsonConvert.DeserializeObject<ContactData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class AvailabilityData 
    {
    
        [JsonProperty("canBeBooked", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public bool? CanBeBooked { get; set; }
    
        [JsonProperty("bookingStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public BookingStatus? BookingStatus { get; set; }
    
        [JsonProperty("bookingAction", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public BookingAction? BookingAction { get; set; }
    
    
        public string ToJson() 
        {
            return JsonConvert.SerializeObject(this);
        }
    
        public static AvailabilityData FromJson(string data)
        {
            return JsonConvert.DeserializeObject<AvailabilityData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class ErrorResponse 
    {
    
        [JsonProperty("errorCode", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public string ErrorCode { get; set; }
    
        [JsonProperty("message", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public string Message { get; set; }
    
    
        public string ToJson() 
        {
            return JsonConvert.SerializeObject(this);
        }
    
        public static ErrorResponse FromJson(string data)
        {
            return JsonConvert.DeserializeObject<ErrorResponse>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class MemberBookingsData 
    {
    
        [JsonProperty("bookedAppointments", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public List<BookingData> BookedAppointments { get; set; }
    
        [JsonProperty("onWaitingListAppointments", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public List<BookingData> OnWaitingListAppointments { get; set; }
    
        [JsonProperty("maxBookingsAllowance", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public int? MaxBookingsAllowance { get; set; }
    
        [JsonProperty("remainingBookingAllowance", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public int? RemainingBookingAllowance { get; set; }
    
        [JsonProperty("currentBookingCount", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public int? CurrentBookingCount { get; set; }
    
        [JsonProperty("allowedGymSlots", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public int? AllowedGymSlots { get; set; }

        [JsonProperty("allBookings", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public List<MemberScheduledActivityData> AllBookings { get; set; }

        [JsonProperty("usedBookingAllowance", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public int? UsedBookingAllowance { get; set; }
    
    
        public string ToJson() 
        {
            return JsonConvert.SerializeObject(this);
        }
    
        public static MemberBookingsData FromJson(string data)
        {
            return JsonConvert.DeserializeObject<MemberBookingsData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class BookingActionResult 
    {
    
        [JsonProperty("isSuccess", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public bool? IsSuccess { get; set; }
    
        [JsonProperty("appointmentId", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public string AppointmentId { get; set; }
    
        [JsonProperty("bookingId", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public string BookingId { get; set; }
    
        [JsonProperty("messageId", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public string MessageId { get; set; }
    
    
        public string ToJson() 
        {
            return JsonConvert.SerializeObject(this);
        }
    
        public static BookingActionResult FromJson(string data)
        {
            return JsonConvert.DeserializeObject<BookingActionResult>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class GymMessagesData 
    {
    
        [JsonProperty("translatedMessages", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public List<TranslatedMessageData> TranslatedMessages { get; set; }
    
    
        public string ToJson() 
        {
            return JsonConvert.SerializeObject(this);
        }
    
        public static GymMessagesData FromJson(string data)
        {
            return JsonConvert.DeserializeObject<GymMessagesData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class TranslatedMessageData 
    {
    
        [JsonProperty("message", Required = Required.Default, NullValueHandling = NullValueHandling.Include)]
        public string Message { get; set; }
    
    
        public string ToJson() 
        {
            return JsonConvert.SerializeObject(this);
        }
    
        public static TranslatedMessageData FromJson(string data)
        {
            return JsonConvert.DeserializeObject<TranslatedMessageData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v10.0.0.0))")]
    public class SwaggerException : System.Exception
    {
        public int StatusCode { get; private set; }
    
        public string Response { get; private set; }
    
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>> Headers { get; private set; }
    
        public SwaggerException(string message, int statusCode, string response, System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.Exception innerException) 
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + response.Substring(0, response.Length >= 512 ? 512 : response.Length), innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers;
        }
    
        public override string ToString()
        {
            return string.Format("HTTP Response: \n\n{0}\n\n{1}", Response, base.ToString());
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v10.0.0.0))")]
    public class SwaggerException<TResult> : SwaggerException
    {
        public TResult Result { get; private set; }
    
        public SwaggerException(string message, int statusCode, string response, System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>> headers, TResult result, System.Exception innerException)
            : base(message, statusCode, response, headers, innerException)
        {
            Result = result;
        }
    }
}

namespace QuaveRa.Api.Contracts 
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum ActivityType 
    {
    
        [EnumMember(Value = "GeneralWorkout")]
        GeneralWorkout = 0,
        
        [EnumMember(Value = "Class")]
        Class = 1,
        
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum BadgeMedalType 
    {
    
        [EnumMember(Value = "Bronze")]
        Bronze = 0,
        
        [EnumMember(Value = "Silver")]
        Silver = 1,
        
        [EnumMember(Value = "Gold")]
        Gold = 2,
        
        [EnumMember(Value = "Black")]
        Black = 3,
        
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum ChangeMembershipViewOptionType 
    {
    
        [EnumMember(Value = "NotSet")]
        NotSet = 0,
        
        [EnumMember(Value = "AddGymAccess")]
        AddGymAccess = 1,
        
        [EnumMember(Value = "ChangeGymAccess")]
        ChangeGymAccess = 2,
        
        [EnumMember(Value = "ChangePrimaryGym")]
        ChangePrimaryGym = 3,
        
        [EnumMember(Value = "OffPeakToStandard")]
        OffPeakToStandard = 4,
        
        [EnumMember(Value = "StandardToExtra")]
        StandardToExtra = 5,
        
        [EnumMember(Value = "RenewPayInAdvance")]
        RenewPayInAdvance = 6,
        
        [EnumMember(Value = "AddBoltOns")]
        AddBoltOns = 7,
        
        [EnumMember(Value = "RemoveBoltOns")]
        RemoveBoltOns = 8,
        
        [EnumMember(Value = "ExtraToStandard")]
        ExtraToStandard = 9,
        
        [EnumMember(Value = "Rejoin")]
        Rejoin = 10,
        
        [EnumMember(Value = "AddBuddyAccess")]
        AddBuddyAccess = 11,
        
        [EnumMember(Value = "RemoveBuddyAccess")]
        RemoveBuddyAccess = 12,
        
        [EnumMember(Value = "Freeze")]
        Freeze = 13,
        
        [EnumMember(Value = "Unfreeze")]
        Unfreeze = 14,
        
        [EnumMember(Value = "Cancel")]
        Cancel = 15,
        
        [EnumMember(Value = "StopPendingCancel")]
        StopPendingCancel = 16,
        
        [EnumMember(Value = "AddQuaveRaTogether")]
        AddQuaveRaTogether = 17,
        
        [EnumMember(Value = "QuaveRaTogetherToPremium")]
        QuaveRaTogetherToPremium = 18,
        
        [EnumMember(Value = "GuestJoin")]
        GuestJoin = 19,
        
        [EnumMember(Value = "RestartDirectDebit")]
        RestartDirectDebit = 20,
        
        [EnumMember(Value = "NewMemberOnboarding")]
        NewMemberOnboarding = 21,
        
        [EnumMember(Value = "RejoinerMemberOnboarding")]
        RejoinerMemberOnboarding = 22,
        
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum ClassBookingAction 
    {
    
        [EnumMember(Value = "BookClass")]
        BookClass = 0,
        
        [EnumMember(Value = "BookOnWaitingList")]
        BookOnWaitingList = 1,
        
        [EnumMember(Value = "ManageYourBookings")]
        ManageYourBookings = 2,
        
        [EnumMember(Value = "CancelBooking")]
        CancelBooking = 3,
        
        [EnumMember(Value = "CancelWaitingList")]
        CancelWaitingList = 4,
        
        [EnumMember(Value = "Upgrade")]
        Upgrade = 5,
        
        [EnumMember(Value = "Join")]
        Join = 6,
        
        [EnumMember(Value = "Unavailable")]
        Unavailable = 7,
        
        Book = 8,
        
        BookWaitingList = 9,
        
        None = 10,
        
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum ClassTypeData 
    {
    
        [EnumMember(Value = "Class")]
        Class = 0,
        
        [EnumMember(Value = "Induction")]
        Induction = 1,
        
        [EnumMember(Value = "Digital")]
        Digital = 2,
        
        [EnumMember(Value = "GymAccessSlot")]
        GymAccessSlot = 3,
        
        GymAccess = 4,
        
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum GymStatus 
    {
    
        [EnumMember(Value = "Blocked")]
        Blocked = 0,
        
        [EnumMember(Value = "ComingSoon")]
        ComingSoon = 1,
        
        [EnumMember(Value = "Open")]
        Open = 2,
        
        [EnumMember(Value = "Paused")]
        Paused = 3,
        
        [EnumMember(Value = "PreJoin")]
        PreJoin = 4,
        
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum MemberBookingStatus 
    {
    
        [EnumMember(Value = "Unavailable")]
        Unavailable = 0,
        
        [EnumMember(Value = "Booked")]
        Booked = 1,
        
        [EnumMember(Value = "OnWaitingList")]
        OnWaitingList = 2,
        
        [EnumMember(Value = "AlreadyStarted")]
        AlreadyStarted = 3,
        
        [EnumMember(Value = "DigitalClass")]
        DigitalClass = 4,
        
        [EnumMember(Value = "UpgradeToBook")]
        UpgradeToBook = 5,
        
        [EnumMember(Value = "JoinToBook")]
        JoinToBook = 6,
        
        [EnumMember(Value = "FullyBooked")]
        FullyBooked = 7,
        
        [EnumMember(Value = "WaitingList")]
        WaitingList = 8,
        
        [EnumMember(Value = "Available")]
        Available = 9,
        
        [EnumMember(Value = "BookingLimitReached")]
        BookingLimitReached = 10,
        
        [EnumMember(Value = "TooFarInAdvance")]
        TooFarInAdvance = 11,
        
        [EnumMember(Value = "StartTimeConflict")]
        StartTimeConflict = 12,
        
        [EnumMember(Value = "NonBookable")]
        NonBookable = 13,
        
        [EnumMember(Value = "GymAccessSlotNotBooked")]
        GymAccessSlotNotBooked = 14,
        
        Bookable = 15,
        
        Full = 16,
        
        None = 17,
        
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum MembershipFrozenStatus 
    {
    
        [EnumMember(Value = "None")]
        None = 0,
        
        [EnumMember(Value = "Frozen")]
        Frozen = 1,
        
        [EnumMember(Value = "Pending")]
        Pending = 2,
        
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum MembershipStatus 
    {
    
        [EnumMember(Value = "NotSet")]
        NotSet = 0,
        
        [EnumMember(Value = "Lead")]
        Lead = 1,
        
        [EnumMember(Value = "Active")]
        Active = 2,
        
        [EnumMember(Value = "Pending")]
        Pending = 3,
        
        [EnumMember(Value = "Cancelled")]
        Cancelled = 4,
        
        [EnumMember(Value = "Frozen")]
        Frozen = 5,
        
        [EnumMember(Value = "Suspended")]
        Suspended = 6,
        
        [EnumMember(Value = "Blocked")]
        Blocked = 7,
        
        [EnumMember(Value = "Blacklisted")]
        Blacklisted = 8,
        
        [EnumMember(Value = "Guest")]
        Guest = 9,
        
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum NotificationCategory 
    {
    
        [EnumMember(Value = "Gym")]
        Gym = 0,
        
        [EnumMember(Value = "Membership")]
        Membership = 1,
        
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum NotificationLevel 
    {
    
        [EnumMember(Value = "None")]
        None = 0,
        
        [EnumMember(Value = "PositiveLow")]
        PositiveLow = 1,
        
        [EnumMember(Value = "PositiveHigh")]
        PositiveHigh = 2,
        
        [EnumMember(Value = "NegativeLow")]
        NegativeLow = 3,
        
        [EnumMember(Value = "NegativeHigh")]
        NegativeHigh = 4,
        
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum PackageAccessLevel 
    {
    
        [EnumMember(Value = "NotSet")]
        NotSet = 0,
        
        [EnumMember(Value = "PayAsYouGo")]
        PayAsYouGo = 1,
        
        [EnumMember(Value = "OffPeak")]
        OffPeak = 2,
        
        [EnumMember(Value = "StandardSingleAccess")]
        StandardSingleAccess = 3,
        
        [EnumMember(Value = "StandardMultiAccess")]
        StandardMultiAccess = 4,
        
        [EnumMember(Value = "Cluster")]
        Cluster = 5,
        
        [EnumMember(Value = "National")]
        National = 6,
        
        [EnumMember(Value = "PremiumMultiAccess")]
        PremiumMultiAccess = 7,
        
        [EnumMember(Value = "PremiumNational")]
        PremiumNational = 8,
        
        [EnumMember(Value = "Buddy")]
        Buddy = 9,
        
        [EnumMember(Value = "Course")]
        Course = 10,
        
        [EnumMember(Value = "DayPass")]
        DayPass = 11,
        
        [EnumMember(Value = "FixedTerm")]
        FixedTerm = 12,
        
        [EnumMember(Value = "QuaveRaTogether")]
        QuaveRaTogether = 13,
        
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public enum SuspendedReason 
    {
    
        [EnumMember(Value = "None")]
        None = 0,
        
        [EnumMember(Value = "HealthAgreementRequired")]
        HealthAgreementRequired = 1,
        
        [EnumMember(Value = "DisabledAccessInductionRequired")]
        DisabledAccessInductionRequired = 2,
        
        [EnumMember(Value = "ManuallyBlacklisted")]
        ManuallyBlacklisted = 3,
        
        [EnumMember(Value = "ManuallySuspended")]
        ManuallySuspended = 4,
        
        [EnumMember(Value = "GuardianConsentRequired")]
        GuardianConsentRequired = 5,
        
    }
}
