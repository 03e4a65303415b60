/*
 * Content card adding an image URL and its aspect ratio.
 */
namespace QuaveRa.App.Member.Shared.Models.Messaging
{
    public class BannerCardModel : ContentCardModel, IBannerCard
    {
        public float AspectRatio { get; set; }

        public string ImageUrl { get; set; }
    }
}
