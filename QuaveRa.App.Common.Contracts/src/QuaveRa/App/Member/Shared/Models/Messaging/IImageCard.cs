/*
 * Declares the same three strings as IClassicCard plus an aspect ratio, without inheriting either
 * card interface.
 */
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
