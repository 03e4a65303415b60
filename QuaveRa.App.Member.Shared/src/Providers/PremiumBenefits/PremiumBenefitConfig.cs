/*
 * Deserialized form of one premium benefits JSON entry, holding translation keys rather than
 * texts.
 */
namespace QuaveRa.App.Member.Shared.Providers.PremiumBenefits
{
    public class PremiumBenefitConfig
    {
        public string Id { get; set; }
        public string TitleKey { get; set; }
        public string DescriptionKey { get; set; }
        public string Image { get; set; }
    }
}
