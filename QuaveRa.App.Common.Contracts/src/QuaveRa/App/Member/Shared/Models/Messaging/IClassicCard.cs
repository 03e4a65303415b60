/*
 * Read-only contract for a card with an image URL, title and description, but no aspect ratio.
 */
namespace QuaveRa.App.Member.Shared.Models.Messaging
{
	public interface IClassicCard
	{
		string ImageUrl { get; }
		string Description { get; }
		string Title { get; }
	}
}
