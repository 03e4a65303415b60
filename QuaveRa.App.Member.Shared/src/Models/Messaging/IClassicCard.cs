/*
 * Declares read-only classic card content: an image URL, a description and a title.
 */
using Prism.Logging;

namespace QuaveRa.App.Member.Shared.Models.Messaging
{
    public interface IClassicCard
    {
        string ImageUrl { get; }

        string Description { get; }

        string Title { get; }
    }
}
