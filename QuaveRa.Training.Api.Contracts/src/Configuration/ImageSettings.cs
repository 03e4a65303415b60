namespace QuaveRa.Training.Api.Contracts.Configuration
{
    /// <summary>
    /// Both keys sit under the ImageConfig section. The base URL and blob container name are read
    /// separately.
    /// </summary>
    public class ImageSettings
    {
        /// <summary>
        ///     Config key for base image URL
        /// </summary>
        public const string BaseUrlConfigKey = "ImageConfig:BaseUrl";

        /// <summary>
        ///     Config key for image blob container name
        /// </summary>
        public const string ContainerConfigKey = "ImageConfig:BlobContainerName";
    }
}
