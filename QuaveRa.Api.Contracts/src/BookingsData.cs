/*
 * Defines the JSON contracts for a bookings summary, course and class entries, class action
 * results and error bodies. Each class is a plain property bag whose camelCase JSON names and
 * rules come from Newtonsoft.Json attributes. BookingsData is the aggregate: it holds lists of
 * CourseListItemData, ClassListItemData and ClassWaitingListItemData, so serializing it applies
 * each element type's own attribute rules. Every class has its own ToJson and static FromJson pair
 * built on JsonConvert, with no shared state and no required call order. Required.Always
 * properties make reading fail when they are absent or null, while optional ones are left out of
 * the output when null.
 */
namespace QuaveRa.Api.Contracts {
    using System = global::System;
    
    
    /// <summary>
    /// Top-level response holding three optional lists and three required slot counters. A list is
    /// null, not empty, when its JSON key is missing or null, so callers must check before
    /// iterating. The counters are only stored: nothing here checks how they relate to each other
    /// or to the list lengths.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class BookingsData
    {
        /// <summary>
        /// Optional with NullValueHandling.Ignore, so a null list is left out of ToJson output
        /// instead of being written as null. A JSON null on input leaves the property at null,
        /// while an empty list is written and read as [].
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("courses", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<CourseListItemData> Courses { get; set; }
        
        /// <summary>
        /// Optional in the same way as Courses. Each element is read with ClassListItemData's own
        /// required-property checks, so one incomplete element makes the whole FromJson call throw.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("bookedClasses", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ClassListItemData> BookedClasses { get; set; }
        
        /// <summary>
        /// Elements use ClassWaitingListItemData, which has the class fields plus ListPosition.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("waitingListClasses", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<ClassWaitingListItemData> WaitingListClasses { get; set; }

        /// <summary>
        /// Required.Always makes deserialization throw a JsonSerializationException when
        /// "availableSlots" is missing or null, so an incomplete payload never silently yields the
        /// int default of 0. A number outside the int range also makes the read fail.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("availableSlots", Required = Newtonsoft.Json.Required.Always)]
        public int AvailableSlots { get; set; }

        /// <summary>
        /// Required like AvailableSlots. A literal 0 in the JSON is a valid value and differs from
        /// a missing key, which throws.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("usedSlots", Required = Newtonsoft.Json.Required.Always)]
        public int UsedSlots { get; set; }
        
        /// <summary>
        /// Required as well. The three counters are independent ints, and none is computed from the
        /// others here.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("allowedGymSlots", Required=Newtonsoft.Json.Required.Always)]
        public int AllowedGymSlots { get; set; }
        
        /// <summary>
        /// Serializes with JsonConvert's default settings, or JsonConvert.DefaultSettings if the
        /// process sets them, which means no indentation by default. Null lists are omitted and
        /// each list element is written with its own class's rules.
        /// </summary>
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <summary>
        /// Returns null when data is the JSON literal null, and throws for malformed JSON or a
        /// missing counter. Under default settings, JSON keys that match no property are ignored.
        /// </summary>
        public static BookingsData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BookingsData>(data);
        }
    }
    
    /// <summary>
    /// One course entry in BookingsData.Courses. Unlike the class types, its start time is
    /// nullable, its length is counted in weeks and its booking reference is a plain BookingId.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class CourseListItemData
    {
        /// <summary>
        /// Two separate checks guard this id. Newtonsoft's Required.Always rejects a missing or
        /// null value in FromJson, and the DataAnnotations attribute rejects null in model
        /// validation. Because AllowEmptyStrings is true, "" passes both checks, while null fails
        /// both.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("compoundCourseId", Required=Newtonsoft.Json.Required.Always)]

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string CompoundCourseId { get; set; }

        /// <summary>
        /// Optional and dropped from output when null, which is its value on an instance built in
        /// code that never sets it.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("bookingId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BookingId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("name", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        /// <summary>
        /// Required, so a course without "gymId" fails FromJson instead of defaulting to gym 0.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("gymId", Required=Newtonsoft.Json.Required.Always)]
        public int GymId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("gymName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GymName { get; set; }

        /// <summary>
        /// Nullable, unlike StartDateTime on the class types, so a course may arrive without a
        /// start and the key is then left out on output. When present, the default settings parse
        /// an ISO 8601 string into a DateTime.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("startDateTime", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTime> StartDateTime { get; set; }

        /// <summary>
        /// Required whole number of weeks. There is no range check, so 0 or a negative value passes
        /// through as read.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("durationWeeks", Required=Newtonsoft.Json.Required.Always)]
        public int DurationWeeks { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("instructorName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InstructorName { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("location", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Location { get; set; }
        
        /// <summary>
        /// Required boolean, so a missing "isCancelled" fails FromJson instead of reading as false.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("isCancelled", Required=Newtonsoft.Json.Required.Always)]
        public bool IsCancelled { get; set; }

        /// <summary>
        /// Optional and written only when set. Nothing ties it to IsCancelled, so either can appear
        /// without the other.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("cancelReason", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CancelReason { get; set; }
        
        /// <summary>
        /// Throws a JsonSerializationException if CompoundCourseId is null, because Required.Always
        /// is also enforced when writing. The value-type required properties always have something
        /// to write.
        /// </summary>
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <summary>
        /// Enforces the four required properties of this class and returns null for the JSON
        /// literal null.
        /// </summary>
        public static CourseListItemData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CourseListItemData>(data);
        }
    }
    
    /// <summary>
    /// One class entry, used in BookingsData.BookedClasses. Its properties match ClassData one for
    /// one, and ClassWaitingListItemData adds ListPosition. The three types are declared separately
    /// with no shared base, so a field change must be repeated in each.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class ClassListItemData
    {
        /// <summary>
        /// Both Required.Always and the DataAnnotations Required reject null, and both accept an
        /// empty string.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("compoundClassId", Required=Newtonsoft.Json.Required.Always)]

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string CompoundClassId { get; set; }

        /// <summary>
        /// Optional and omitted on output when null, so an entry with no booking simply lacks the
        /// key.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("compoundBookingId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CompoundBookingId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("name", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        /// <summary>
        /// Required, so a missing "gymId" fails the read rather than becoming 0.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("gymId", Required=Newtonsoft.Json.Required.Always)]
        public int GymId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("gymName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GymName { get; set; }

        /// <summary>
        /// Required string, kept as text exactly as received. No time-zone lookup or validation
        /// happens here, and StartDateTime is not adjusted by it.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("timeZone", Required=Newtonsoft.Json.Required.Always)]

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string TimeZone { get; set; }

        /// <summary>
        /// Required and non-nullable, so a missing or null value fails FromJson. With default
        /// settings, a string ending in "Z" is read with Kind Utc, one with an offset is converted
        /// to local time, and one with neither stays Unspecified.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("startDateTime", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public System.DateTime StartDateTime { get; set; }
        
        /// <summary>
        /// Required length in minutes, for example 45. No end time is stored, and nothing here
        /// limits the range.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("durationMinutes", Required=Newtonsoft.Json.Required.Always)]
        public int DurationMinutes { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("instructorName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InstructorName { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("location", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// A nullable enum written as its member name by StringEnumConverter rather than as a
        /// number. On input either the name or the number is accepted, and an unknown name fails
        /// FromJson. Absent or null stays null and is left out on output.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("classType", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ClassTypeData? ClassType { get; set; }
        
        /// <summary>
        /// Optional display strings, stored as sent, with no format check on the colour value.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("categoryColour", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CategoryColour { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("categoryName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CategoryName { get; set; }
        
        /// <summary>
        /// Required flag, so a missing key fails the read instead of giving false. Nothing here
        /// links it to AvailableAction or to the space counts.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("canBeBooked", Required=Newtonsoft.Json.Required.Always)]
        public bool CanBeBooked { get; set; }

        /// <summary>
        /// Follows the same string-enum and null rules as ClassType.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("memberBookingStatus", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public MemberBookingStatus? MemberBookingStatus { get; set; }

        /// <summary>
        /// Nullable count, so null (key absent) is distinct from 0 and a consumer can tell a value
        /// that was not sent from one that is zero.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("availableClassSpaces", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> AvailableClassSpaces { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("availableWaitingListSpaces", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> AvailableWaitingListSpaces { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("waitingListCount", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> WaitingListCount { get; set; }
        
        /// <summary>
        /// Three-state flag: true, false or not sent. The not-sent state is omitted on output.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("isGymAccessSlotRequired", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> IsGymAccessSlotRequired { get; set; }

        /// <summary>
        /// Optional list of id strings, null when absent and stored exactly as received, including
        /// any duplicates.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("bookedClassesCompoundIds", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<string> BookedClassesCompoundIds { get; set; }
        
        /// <summary>
        /// Required, so it is always present in both directions.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("isCancelled", Required=Newtonsoft.Json.Required.Always)]
        public bool IsCancelled { get; set; }

        /// <summary>
        /// Optional and written only when set, independent of IsCancelled.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("cancelReason", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CancelReason { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("gymAddress", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GymAddress { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("description", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// Nullable int, omitted when null. No unit or range is enforced here.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("calories", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Calories { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bookingReason", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BookingReason { get; set; }

        /// <summary>
        /// Required and non-nullable enum, so it must arrive as a valid member name or number or
        /// FromJson throws. It is written back as the member name.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("availableAction", Required=Newtonsoft.Json.Required.Always)]

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ClassBookingAction AvailableAction { get; set; }
        
        /// <summary>
        /// Throws if CompoundClassId or TimeZone is null, because both are Required.Always and that
        /// rule also applies when writing.
        /// </summary>
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <summary>
        /// Returns null for the JSON literal null. Otherwise every Required.Always property must be
        /// present and non-null.
        /// </summary>
        public static ClassListItemData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ClassListItemData>(data);
        }
    }
    
    /// <summary>
    /// Waiting-list entry in BookingsData.WaitingListClasses, with the same fields and required or
    /// optional rules as ClassListItemData plus ListPosition.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class ClassWaitingListItemData
    {
        /// <summary>
        /// Required in both senses, same as on ClassListItemData.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("compoundClassId", Required=Newtonsoft.Json.Required.Always)]

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string CompoundClassId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("compoundBookingId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CompoundBookingId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("name", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("gymId", Required=Newtonsoft.Json.Required.Always)]
        public int GymId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("gymName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GymName { get; set; }

        /// <summary>
        /// Required text, stored exactly as received.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("timeZone", Required=Newtonsoft.Json.Required.Always)]

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string TimeZone { get; set; }

        /// <summary>
        /// Required DateTime, parsed by the same default date rules as
        /// ClassListItemData.StartDateTime.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("startDateTime", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public System.DateTime StartDateTime { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("durationMinutes", Required=Newtonsoft.Json.Required.Always)]
        public int DurationMinutes { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("instructorName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InstructorName { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("location", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// String-enum conversion. An unknown name fails the read, and null is omitted.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("classType", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ClassTypeData? ClassType { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("categoryColour", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CategoryColour { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("categoryName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CategoryName { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("canBeBooked", Required=Newtonsoft.Json.Required.Always)]
        public bool CanBeBooked { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("memberBookingStatus", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public MemberBookingStatus? MemberBookingStatus { get; set; }

        /// <summary>
        /// Nullable counts where null differs from 0, as on ClassListItemData.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("availableClassSpaces", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> AvailableClassSpaces { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("availableWaitingListSpaces", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> AvailableWaitingListSpaces { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("waitingListCount", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> WaitingListCount { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("isGymAccessSlotRequired", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> IsGymAccessSlotRequired { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bookedClassesCompoundIds", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<string> BookedClassesCompoundIds { get; set; }
        
        /// <summary>
        /// Required, so a missing key fails the read.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("isCancelled", Required=Newtonsoft.Json.Required.Always)]
        public bool IsCancelled { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("cancelReason", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CancelReason { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("gymAddress", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GymAddress { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("description", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("calories", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Calories { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bookingReason", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BookingReason { get; set; }

        /// <summary>
        /// Required enum written as its name, and it must be a known member when read.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("availableAction", Required=Newtonsoft.Json.Required.Always)]

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ClassBookingAction AvailableAction { get; set; }
        
        /// <summary>
        /// Optional position, left out when null. Nothing here fixes whether counting starts at 0
        /// or 1.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("listPosition", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> ListPosition { get; set; }
        
        /// <summary>
        /// Same write rules as ClassListItemData.ToJson, with ListPosition omitted when null.
        /// </summary>
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <summary>
        /// Same read rules as ClassListItemData.FromJson, and ListPosition may be absent.
        /// </summary>
        public static ClassWaitingListItemData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ClassWaitingListItemData>(data);
        }
    }
    
    /// <summary>
    /// Error body with two optional strings. The input {} reads as an instance with both properties
    /// null, and ToJson on that instance gives {} again.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class ErrorResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute("errorCode", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ErrorCode { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("message", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Message { get; set; }
        
        /// <summary>
        /// Writes only the properties that are set, for example {"message":"x"} when ErrorCode is
        /// null.
        /// </summary>
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <summary>
        /// Returns a non-null instance for {} and null only for the JSON literal null, so a null
        /// check alone does not tell whether an error code was sent.
        /// </summary>
        public static ErrorResponse FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ErrorResponse>(data);
        }
    }
    
    /// <summary>
    /// Outcome of a class action, in which only IsSuccess is required.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class ClassActionResult
    {
        /// <summary>
        /// Required, so {"message":"x"} fails FromJson and false never comes from a missing key.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("isSuccess", Required=Newtonsoft.Json.Required.Always)]
        public bool IsSuccess { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("message", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Message { get; set; }
        
        /// <summary>
        /// Optional ids, omitted when null. A result holding only a false IsSuccess and a message
        /// serializes as {"isSuccess":false,"message":"..."}, with properties in declaration order.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("compoundClassId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CompoundClassId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("compoundBookingId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CompoundBookingId { get; set; }
        
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <summary>
        /// Enforces only the presence of "isSuccess", and returns null for the JSON literal null.
        /// </summary>
        public static ClassActionResult FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ClassActionResult>(data);
        }
    }
    
    /// <summary>
    /// Single class detail with the same properties as ClassListItemData, including the required
    /// and optional rules and the enum conversion. It is declared separately, so moving data
    /// between the two types means copying field by field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class ClassData
    {
        /// <summary>
        /// Both required attributes reject null and accept an empty string.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("compoundClassId", Required=Newtonsoft.Json.Required.Always)]

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string CompoundClassId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("compoundBookingId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CompoundBookingId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("name", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("gymId", Required=Newtonsoft.Json.Required.Always)]
        public int GymId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("gymName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GymName { get; set; }

        /// <summary>
        /// Required text, stored as received and not used to convert StartDateTime.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("timeZone", Required=Newtonsoft.Json.Required.Always)]

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string TimeZone { get; set; }

        /// <summary>
        /// Required DateTime, so a missing value fails the read instead of giving
        /// DateTime.MinValue.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("startDateTime", Required=Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public System.DateTime StartDateTime { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("durationMinutes", Required=Newtonsoft.Json.Required.Always)]
        public int DurationMinutes { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("instructorName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InstructorName { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("location", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// String-enum conversion, where null means not sent and is omitted on output.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("classType", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ClassTypeData? ClassType { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("categoryColour", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CategoryColour { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("categoryName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CategoryName { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("canBeBooked", Required=Newtonsoft.Json.Required.Always)]
        public bool CanBeBooked { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("memberBookingStatus", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public MemberBookingStatus? MemberBookingStatus { get; set; }

        /// <summary>
        /// Nullable counts where null and 0 mean different things.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("availableClassSpaces", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> AvailableClassSpaces { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("availableWaitingListSpaces", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> AvailableWaitingListSpaces { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("waitingListCount", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> WaitingListCount { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("isGymAccessSlotRequired", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> IsGymAccessSlotRequired { get; set; }

        /// <summary>
        /// Optional list that is null when absent, with duplicates kept as received.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("bookedClassesCompoundIds", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<string> BookedClassesCompoundIds { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("isCancelled", Required=Newtonsoft.Json.Required.Always)]
        public bool IsCancelled { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("cancelReason", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CancelReason { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("gymAddress", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GymAddress { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("description", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("calories", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Calories { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("bookingReason", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BookingReason { get; set; }

        /// <summary>
        /// Required enum, so it must be present and a known name or number.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("availableAction", Required=Newtonsoft.Json.Required.Always)]

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ClassBookingAction AvailableAction { get; set; }
        
        /// <summary>
        /// Throws if CompoundClassId or TimeZone is null, and otherwise writes every non-null
        /// property.
        /// </summary>
        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <summary>
        /// Returns null for the JSON literal null, and throws for malformed JSON or a missing
        /// required property.
        /// </summary>
        public static ClassData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ClassData>(data);
        }
    }
}
