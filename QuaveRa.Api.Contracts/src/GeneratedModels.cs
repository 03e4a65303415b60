namespace QuaveRa.Api.Contracts {
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class GymAttendanceData
    {
        /// <summary>The backend human-readable representation of the gym attendance (optional).</summary>
        [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
    
        /// <summary>Total number of people in the gym (Capacity). Nullable if number unavailable.</summary>
        [Newtonsoft.Json.JsonProperty("totalPeopleInGym", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TotalPeopleInGym { get; set; }
    
        /// <summary>Total number of people in classes happening at the gym. Nullable if number unavailable.</summary>
        [Newtonsoft.Json.JsonProperty("totalPeopleInClasses", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TotalPeopleInClasses { get; set; }
    
        /// <summary>The optional suffix to present with the total people</summary>
        [Newtonsoft.Json.JsonProperty("totalPeopleSuffix", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TotalPeopleSuffix { get; set; }
    
        /// <summary>Whether or not the attendance data is approximate.</summary>
        [Newtonsoft.Json.JsonProperty("isApproximate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsApproximate { get; set; }
    
        /// <summary>The local time for the gym that the attendance data represent.</summary>
        [Newtonsoft.Json.JsonProperty("attendanceTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NodaTime.LocalDateTime AttendanceTime { get; set; }
    
        /// <summary>The date/time the gym attendance data was last refreshed.</summary>
        [Newtonsoft.Json.JsonProperty("lastRefreshed", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? LastRefreshed { get; set; }
    
        /// <summary>The date/time the people in class data was last refreshed.</summary>
        [Newtonsoft.Json.JsonProperty("lastRefreshedPeopleInClasses", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? LastRefreshedPeopleInClasses { get; set; }
    
        /// <summary>Maximum Capacity of the gym.</summary>
        [Newtonsoft.Json.JsonProperty("maximumCapacity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MaximumCapacity { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static GymAttendanceData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GymAttendanceData>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class HistoricGymAttendanceData
    {
        [Newtonsoft.Json.JsonProperty("gymTimeAttendance", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<GymAttendanceData> GymTimeAttendance { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static HistoricGymAttendanceData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<HistoricGymAttendanceData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class HistoricGymAttendanceWithTimeZoneData
    {
        [Newtonsoft.Json.JsonProperty("gymTimeAttendance", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<GymAttendanceWithTimeZoneData> GymTimeAttendance { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static HistoricGymAttendanceWithTimeZoneData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<HistoricGymAttendanceWithTimeZoneData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class GymAttendanceWithTimeZoneData
    {
        /// <summary>The backend human-readable representation of the gym attendance (optional).</summary>
        [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
    
        /// <summary>Total number of people in the gym (Capacity). Nullable if number unavailable.</summary>
        [Newtonsoft.Json.JsonProperty("totalPeopleInGym", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TotalPeopleInGym { get; set; }
    
        /// <summary>Total number of people in classes happening at the gym. Nullable if number unavailable.</summary>
        [Newtonsoft.Json.JsonProperty("totalPeopleInClasses", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TotalPeopleInClasses { get; set; }
    
        /// <summary>Optional suffix to present with the total people number.</summary>
        [Newtonsoft.Json.JsonProperty("totalPeopleSuffix", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TotalPeopleSuffix { get; set; }
    
        /// <summary>Whether or not the attendance data is approximate.</summary>
        [Newtonsoft.Json.JsonProperty("isApproximate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsApproximate { get; set; }
    
        /// <summary>The local time for the gym that the attendance data represent.</summary>
        [Newtonsoft.Json.JsonProperty("attendanceTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NodaTime.ZonedDateTime AttendanceTime { get; set; }
    
        /// <summary>The UTC date/time the gym attendance data was last refreshed.</summary>
        [Newtonsoft.Json.JsonProperty("lastRefreshed", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NodaTime.Instant LastRefreshed { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static GymAttendanceWithTimeZoneData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GymAttendanceWithTimeZoneData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class MemberAchievementsData
    {
        /// <summary>The number of weekly gym visit targets the user has achieved.</summary>
        [Newtonsoft.Json.JsonProperty("weeklyTargetsAchieved", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? WeeklyTargetsAchieved { get; set; }
    
        /// <summary>Get the most recently earned achievement by the user.</summary>
        [Newtonsoft.Json.JsonProperty("mostRecentAchievement", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AchievementData MostRecentAchievement { get; set; }
    
        /// <summary>Details of the next achievement the member can earn (assuming they have already earned the most recent achievement).</summary>
        [Newtonsoft.Json.JsonProperty("nextAchievement", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AchievementData NextAchievement { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MemberAchievementsData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MemberAchievementsData>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class AchievementData
    {
        /// <summary>Whether or not the user has achieved this achievement yet.</summary>
        [Newtonsoft.Json.JsonProperty("isAchieved", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsAchieved { get; set; }
    
        /// <summary>Date the achievement was achieved on</summary>
        [Newtonsoft.Json.JsonProperty("achievedOn", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NodaTime.LocalDate AchievedOn { get; set; }
    
        /// <summary>The static defintion of the achievement (name, required number to get etc).</summary>
        [Newtonsoft.Json.JsonProperty("definition", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AchievementDefinitionData Definition { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static AchievementData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AchievementData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class AchievementDefinitionData
    {
        /// <summary>The unique identifier for the achievement.</summary>
        [Newtonsoft.Json.JsonProperty("achievementId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? AchievementId { get; set; }
    
        /// <summary>The number of attendances required to earn this achievement.</summary>
        [Newtonsoft.Json.JsonProperty("threshold", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Threshold { get; set; }
    
        /// <summary>Title of the achievement</summary>
        [Newtonsoft.Json.JsonProperty("title", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title { get; set; }
    
        /// <summary>Description of the achievement.</summary>
        [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
    
        /// <summary>The type of medal / badge achievement is (Bronze, Silver, Gold)</summary>
        [Newtonsoft.Json.JsonProperty("badgeMedalType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public BadgeMedalType? BadgeMedalType { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static AchievementDefinitionData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AchievementDefinitionData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class BuddyData
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("compoundMemberId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CompoundMemberId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("firstName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FirstName { get; set; }
    
        [Newtonsoft.Json.JsonProperty("lastName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LastName { get; set; }

        [Newtonsoft.Json.JsonProperty("remainingVisits", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RemainingVisits { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static BuddyData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BuddyData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class UrlLinkData
    {
        /// <summary>The name of the URL link.</summary>
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        /// <summary>The URL of the link.</summary>
        [Newtonsoft.Json.JsonProperty("url", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Url { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static UrlLinkData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UrlLinkData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class MemberData
    {
        /// <summary>The member's identifier.</summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int Id { get; set; }
    
        /// <summary>The member's compound identifier.</summary>
        [Newtonsoft.Json.JsonProperty("compoundMemberId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CompoundMemberId { get; set; }
    
        /// <summary>The member's first name.</summary>
        [Newtonsoft.Json.JsonProperty("firstName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FirstName { get; set; }
    
        /// <summary>The member's last name.</summary>
        [Newtonsoft.Json.JsonProperty("lastName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LastName { get; set; }
    
        /// <summary>The member's home gym identifier.</summary>
        [Newtonsoft.Json.JsonProperty("homeGymId", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int HomeGymId { get; set; }
    
        /// <summary>The member's home gym name.</summary>
        [Newtonsoft.Json.JsonProperty("homeGymName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HomeGymName { get; set; }
    
        /// <summary>The member's email address.</summary>
        [Newtonsoft.Json.JsonProperty("emailAddress", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EmailAddress { get; set; }
    
        /// <summary>The member's access PIN to the gym.</summary>
        [Newtonsoft.Json.JsonProperty("gymAccessPin", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GymAccessPin { get; set; }
    
        /// <summary>The member's date of birth.</summary>
        [Newtonsoft.Json.JsonProperty("dateofBirth", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required]
        public NodaTime.LocalDate DateofBirth { get; set; }
    
        /// <summary>The member's mobile number.</summary>
        [Newtonsoft.Json.JsonProperty("mobileNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MobileNumber { get; set; }
    
        /// <summary>The member's homGym postCode.</summary>
        [Newtonsoft.Json.JsonProperty("postCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PostCode { get; set; }
    
        /// <summary>The name of the membership the member is on.</summary>
        [Newtonsoft.Json.JsonProperty("membershipName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MembershipName { get; set; }

        /// <summary>The member's membership access level.</summary>
        [Newtonsoft.Json.JsonProperty("membershipLevel", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public PackageAccessLevel MembershipLevel { get; set; }
    
        /// <summary>The reason, if any, the member is suspended.</summary>
        [Newtonsoft.Json.JsonProperty("suspendedReason", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public SuspendedReason SuspendedReason { get; set; }
    
        /// <summary>The member's membership status.</summary>
        [Newtonsoft.Json.JsonProperty("memberStatus", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public MembershipStatus MemberStatus { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MemberData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MemberData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class PushNotificationTokenData
    {
        /// <summary>The push notification token.</summary>
        [Newtonsoft.Json.JsonProperty("token", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Token { get; set; }
    
        /// <summary>The device identifer for the push token.</summary>
        [Newtonsoft.Json.JsonProperty("deviceId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DeviceId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("operatingSystem", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OperatingSystem { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static PushNotificationTokenData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PushNotificationTokenData>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class MemberActivityData
    {
        /// <summary>Total time (hours/minutes) spent at the gym in the last 7 days.</summary>
        [Newtonsoft.Json.JsonProperty("totalDuration", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int TotalDuration { get; set; }
    
        /// <summary>The average time spet at the gym in the last 7 days.</summary>
        [Newtonsoft.Json.JsonProperty("averageDuration", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int AverageDuration { get; set; }
    
        /// <summary>Total number of gym visits in the last 7 days.</summary>
        [Newtonsoft.Json.JsonProperty("totalVisits", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int TotalVisits { get; set; }
    
        /// <summary>Total number of classes booked in the last 7 days.</summary>
        [Newtonsoft.Json.JsonProperty("totalClasses", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int TotalClasses { get; set; }
    
        /// <summary>Whether or not the duration values are estimates.</summary>
        [Newtonsoft.Json.JsonProperty("isEstimated", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsEstimated { get; set; }
    
        /// <summary>The UTC date/time the activity data was last refreshed.</summary>
        [Newtonsoft.Json.JsonProperty("lastRefreshed", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTime LastRefreshed { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MemberActivityData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MemberActivityData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class MemberActivityHistoryData
    {
        /// <summary>How long (mins) the member has spent at the gym in the last 7 days.</summary>
        [Newtonsoft.Json.JsonProperty("memberActivity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MemberActivityData MemberActivity { get; set; }
    
        /// <summary>The member's workout activity in the last 7 days.</summary>
        [Newtonsoft.Json.JsonProperty("memberActivityHistoryEntries", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<MemberActivityHistoryEntryData> MemberActivityHistoryEntries { get; set; }
    
        /// <summary>The UTC date/time the member activity history was last refreshed.</summary>
        [Newtonsoft.Json.JsonProperty("lastRefreshed", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? LastRefreshed { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MemberActivityHistoryData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MemberActivityHistoryData>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class MemberActivityHistoryEntryData
    {
        /// <summary>The date/time the member started his/her workout.</summary>
        [Newtonsoft.Json.JsonProperty("startTime", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required]
        public NodaTime.LocalDateTime StartTime { get; set; }
    
        /// <summary>The name of the gym the member worked out at.</summary>
        [Newtonsoft.Json.JsonProperty("gymName", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string GymName { get; set; }
    
        /// <summary>The activity the member performed.</summary>
        [Newtonsoft.Json.JsonProperty("activity", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Activity { get; set; }
    
        /// <summary>How long (seconds) the member spent on the workout.</summary>
        [Newtonsoft.Json.JsonProperty("duration", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int Duration { get; set; }
    
        /// <summary>Whether or not the duration value is estimated.</summary>
        [Newtonsoft.Json.JsonProperty("isEstimated", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsEstimated { get; set; }

        /// <summary>Indicates whether this is a Class or Gym Visit</summary>
        [Newtonsoft.Json.JsonProperty("activityType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ActivityType? ActivityType { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MemberActivityHistoryEntryData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MemberActivityHistoryEntryData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class MemberPrivilegeData
    {
        /// <summary>The name of the privilege set.</summary>
        [Newtonsoft.Json.JsonProperty("privilegeSetName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PrivilegeSetName { get; set; }
    
        /// <summary>The name of the privilege.</summary>
        [Newtonsoft.Json.JsonProperty("privilegeName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PrivilegeName { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static MemberPrivilegeData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MemberPrivilegeData>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class TemporaryQrCodeData
    {
        /// <summary>The QR code.</summary>
        [Newtonsoft.Json.JsonProperty("qrCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QrCode { get; set; }
    
        /// <summary>The date/time the QR code expires.</summary>
        [Newtonsoft.Json.JsonProperty("expiryDateTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NodaTime.Instant ExpiryDateTime { get; set; }
    
        /// <summary>The date/time to refresh the QR code at.</summary>
        [Newtonsoft.Json.JsonProperty("refreshAt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NodaTime.Instant RefreshAt { get; set; }

        /// <summary>The date/time the refreshed QR code expires.</summary>
        [Newtonsoft.Json.JsonProperty("expiresAt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NodaTime.Instant ExpiresAt { get; set; }

        /// <summary>Timespan to refresh the QR code in.</summary>
        [Newtonsoft.Json.JsonProperty("refreshIn", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NodaTime.Duration RefreshIn { get; set; }

        /// <summary>Time span for when the refreshed QR code expires.</summary>
        [Newtonsoft.Json.JsonProperty("expiresIn", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NodaTime.Duration ExpiresIn { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static TemporaryQrCodeData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TemporaryQrCodeData>(data);
        }
    }
}
