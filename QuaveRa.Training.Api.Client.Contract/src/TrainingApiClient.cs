namespace QuaveRa.Training.Api.Client.Contracts
{
	using System = global::System;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.1.2.0 (NJsonSchema v10.0.24.0 (Newtonsoft.Json v12.0.0.0))")]
	public partial class ApiException : System.Exception
	{
		public int StatusCode { get; private set; }

		public string Response { get; private set; }

	    public System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> Headers { get; private set; }

	    public ApiException(string message, int statusCode, string response, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.Exception innerException)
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
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.1.2.0 (NJsonSchema v10.0.24.0 (Newtonsoft.Json v12.0.0.0))")]
	public partial class ApiException<TResult> : ApiException
	{
	    public TResult Result { get; private set; }

	    public ApiException(string message, int statusCode, string response, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, TResult result, System.Exception innerException)
	        : base(message, statusCode, response, headers, innerException)
	    {
	        Result = result;
	    }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class TargetData 
	{
	    [Newtonsoft.Json.JsonProperty("unit", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Unit { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Name { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("value", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Value { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("min", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Min { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("max", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Max { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("position", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public int? Position { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class TrainingPlanExerciseData 
	{
	    [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Id { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("position", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public int? Position { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Name { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("durationInSeconds", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public int? DurationInSeconds { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("smallGifUrl", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string SmallGifUrl { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("largeGifUrl", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string LargeGifUrl { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("isInterval", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public bool? IsInterval { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("isTimedExercise", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public bool? IsTimedExercise { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("steps", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Collections.Generic.List<StepData> Steps { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("equipmentName", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string EquipmentName { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("sets", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Collections.Generic.List<SetData> Sets { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class StepData 
	{
	    [Newtonsoft.Json.JsonProperty("position", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public int? Position { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Description { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class TrainingPlanMemberSettingsData 
	{
	    [Newtonsoft.Json.JsonProperty("goalId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string GoalId { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("levelId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string LevelId { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("frequencyId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string FrequencyId { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class TrainingPlanMemberPlanData 
	{
	    [Newtonsoft.Json.JsonProperty("memberPlanId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string MemberPlanId { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("active", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public bool? Active { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("planId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string PlanId { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Name { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("startedOn", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public NodaTime.LocalDate StartedOn { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class Era 
	{
	    [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Name { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class TrainingPlanMemberPlanUpdateData 
	{
	    [Newtonsoft.Json.JsonProperty("active", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public bool? Active { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class TrainingPlanMemberWorkoutData 
	{
	    [Newtonsoft.Json.JsonProperty("memberPlanId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string MemberPlanId { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("weekId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string WeekId { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("dayId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string DayId { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("scheduledWeekStart", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public NodaTime.LocalDate ScheduledWeekStart { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("completedOn", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public NodaTime.LocalDateTime CompletedOn { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public enum VideoDifficulty 
	{
	    [System.Runtime.Serialization.EnumMember(Value = "Beginner")]
	    Beginner = 0,

	    [System.Runtime.Serialization.EnumMember(Value = "Intermediate")]
	    Intermediate = 1,

	    [System.Runtime.Serialization.EnumMember(Value = "Advanced")]
	    Advanced = 2,

	    [System.Runtime.Serialization.EnumMember(Value = "None")]
	    None = 3,

	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class VideoData 
	{
	    [Newtonsoft.Json.JsonProperty("tags", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Collections.Generic.List<TagKeyValue> Tags { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Description { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("difficulty", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
	    public VideoDifficulty? Difficulty { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("durationMinutes", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public int? DurationMinutes { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Id { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("isFree", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public bool? IsFree { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("title", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Title { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("url", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Url { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("addedTimestamp", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public NodaTime.ZonedDateTime AddedTimestamp { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class TagKeyValue 
	{
	    [Newtonsoft.Json.JsonProperty("key", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Key { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("value", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Value { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class MetadataData 
	{
	    [Newtonsoft.Json.JsonProperty("categories", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public System.Collections.Generic.List<CategoryData> Categories { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class CategoryData 
	{
	    [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string Id { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("displayName", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string DisplayName { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("displayOrder", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public int? DisplayOrder { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("classColorHex", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string ClassColorHex { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("defaultImageUrl", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string DefaultImageUrl { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class VideoMemberVideoData 
	{
	    [Newtonsoft.Json.JsonProperty("videoId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string VideoId { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("showNewUntil", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public NodaTime.ZonedDateTime ShowNewUntil { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("isViewed", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public bool? IsViewed { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class VideoMemberVideoUpdateData 
	{
	    [Newtonsoft.Json.JsonProperty("videoId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string VideoId { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class VideoMemberVideoViewedData 
	{
	    [Newtonsoft.Json.JsonProperty("videoId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string VideoId { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("viewedOn", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public NodaTime.ZonedDateTime ViewedOn { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("secondsSpentViewing", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public int? SecondsSpentViewing { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("durationSeconds", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public int? DurationSeconds { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
	public partial class VideoMemberVideoViewedUpdateData 
	{
	    [Newtonsoft.Json.JsonProperty("videoId", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public string VideoId { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("secondsSpentViewing", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public int? SecondsSpentViewing { get; set; }
	    
	    [Newtonsoft.Json.JsonProperty("durationSeconds", Required = Newtonsoft.Json.Required.AllowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
	    public int? DurationSeconds { get; set; }
	}

}
