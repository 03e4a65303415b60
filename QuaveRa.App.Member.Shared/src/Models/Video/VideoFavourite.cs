using NodaTime;

namespace QuaveRa.App.Member.Shared.Models.Video
{
    /// <summary>
    /// A class video the member marked as favourite, kept in the member settings.
    /// </summary>
    public class VideoFavourite
    {
        public string Id { get; set; }

        public ZonedDateTime FavouriteTimestamp { get; set; }
    }
}
