/*
 * Declares read-only banner card data: an image URL and its float aspect ratio.
 */
using Prism.Logging;

namespace QuaveRa.App.Member.Shared.Models.Messaging
{
    public interface IBannerCard
    {
        float AspectRatio { get; }

        string ImageUrl { get; }
    }
}
