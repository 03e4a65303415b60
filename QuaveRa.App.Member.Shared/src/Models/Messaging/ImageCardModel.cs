/*
 * Content card combining an image with its aspect ratio and a title and description.
 */
namespace QuaveRa.App.Member.Shared.Models.Messaging
{
    public class ImageCardModel : ContentCardModel, IImageCard
    {
        public float AspectRatio { get; set; }

        public string ImageUrl { get; set; }
        
        public string Description { get; set; }

        public string Title { get; set; }
    }
}
