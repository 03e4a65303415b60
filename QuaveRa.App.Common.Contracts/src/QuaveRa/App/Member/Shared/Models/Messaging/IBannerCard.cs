/*
 * Read-only contract exposing a banner card's image URL string and float aspect ratio.
 */
namespace QuaveRa.App.Member.Shared.Models.Messaging
{
	public interface IBannerCard
	{
		float AspectRatio { get; }
		string ImageUrl { get; }
	}
}
