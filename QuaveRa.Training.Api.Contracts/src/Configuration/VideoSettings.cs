namespace QuaveRa.Training.Api.Contracts.Configuration
{
    /// <summary>
    /// All keys sit under the VideoConfig section. The day and week counts and the popular video
    /// count are read from configuration under these names, so renaming a constant here moves the
    /// setting it reads.
    /// </summary>
    public class VideoSettings
    {
        /// <summary>
        ///     Config key for video resource base URL
        /// </summary>
        public const string BaseUrlConfigKey = "VideoConfig:BaseUrl";

        /// <summary>
        ///     Config key for video blob container name
        /// </summary>
        public const string ContainerConfigKey = "VideoConfig:BlobContainerName";

        /// <summary>
        ///     Config key for video info file name
        /// </summary>
        public const string InfoFileNameConfigKey = "VideoConfig:VideoInfoFileName";

        /// <summary>
        ///     Config key for video metadata file name
        /// </summary>
        public const string MetadataInfoFileNameConfigKey = "VideoConfig:MetadataInfoFileName";

        /// <summary>
        ///     Config key for determining how long a video should be deemed new for
        /// </summary>
        public const string VideosNewForDaysKey = "VideoConfig:VideosNewForDays";

        /// <summary>
        ///     Configuration value to determine the number of popular videos to return
        /// </summary>
        public const string PopularVideosCountKey = "VideoConfig:PopularVideosCount";

        /// <summary>
        ///     Configuration value to determine how many weeks to use to calculate popular videos from
        /// </summary>
        public const string PopularVideosSearchPeriodKey = "VideoConfig:PopularVideosSearchPeriod";
    }
}
