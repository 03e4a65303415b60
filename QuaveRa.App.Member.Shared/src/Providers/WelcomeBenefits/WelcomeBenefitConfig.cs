/*
 * Deserialized form of one welcome benefits JSON entry, holding translation keys rather than
 * texts.
 */
namespace QuaveRa.App.Member.Shared.Providers.WelcomeBenefits
{
    public class WelcomeBenefitConfig
    {
        public string Id { get; set; }
        public string TitleKey { get; set; }
        public string DescriptionKey { get; set; }
        public string Image { get; set; }
    }
}
