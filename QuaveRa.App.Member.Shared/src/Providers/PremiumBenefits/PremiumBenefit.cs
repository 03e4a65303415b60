/*
 * Holds one premium benefit's display data, set once in the constructor; PremiumBenefitProvider
 * fills it with a translated title and description.
 */
namespace QuaveRa.App.Member.Shared.Providers.PremiumBenefits
{
    public class PremiumBenefit
    {
        public string Id { get; }
        public string Title { get; }
        public string Description { get; }
        public string Image { get; }

        public PremiumBenefit(string id, string title, string description, string image)
        {
            Id = id;
            Title = title;
            Description = description;
            Image = image;
        }
    }
}
