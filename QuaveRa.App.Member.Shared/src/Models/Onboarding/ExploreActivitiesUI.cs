/*
 * Holds the title, image, link and colour for one activity entry shown during onboarding.
 */
namespace QuaveRa.App.Member.Shared.Models.Onboarding
{
    public class ExploreActivitiesUI
    {
        public string Title { get; set; }
        public string Image { get; set; }
        public string Url { get; set; }
        public Xamarin.Forms.Color Color { get; set; }
    }
}
