/*
 * Content card adding an image URL, a title and description text.
 */
namespace QuaveRa.App.Member.Shared.Models.Messaging
{
    public class ClassicCardModel : ContentCardModel, IClassicCard
    {
        public string ImageUrl { get; set; }

        public string Description { get; set; }

        public string Title { get; set; }
    }
}
