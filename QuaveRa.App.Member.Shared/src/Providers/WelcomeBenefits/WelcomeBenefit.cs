/*
 * Holds one welcome benefit's display data, set once in the constructor; WelcomeBenefitsProvider
 * supplies translated texts and a brand-resolved image name.
 */
namespace QuaveRa.App.Member.Shared.Providers.WelcomeBenefits
{
    public class WelcomeBenefit
    {
        public string Id { get; }
        public string Title { get; }
        public string Description { get; }
        public string Image { get; }

        public WelcomeBenefit(string id, string title, string description, string image)
        {
            Id = id;
            Title = title;
            Description = description;
            Image = image;
        }
    }
}
