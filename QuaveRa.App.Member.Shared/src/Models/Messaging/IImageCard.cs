/*
 * Declares read-only image card data: an image URL and aspect ratio, plus a title and a
 * description.
 */
using Prism.Logging;

namespace QuaveRa.App.Member.Shared.Models.Messaging
{
    public interface IImageCard
    {
        float AspectRatio { get; }

        string ImageUrl { get; }

        string Description { get; }

        string Title { get; }
    }
}
