/*
 * Builds the premium benefit list once, at construction. It reads the embedded PremiumBenefits
 * JSON, keeps the first entry for each Id, translates the title and description keys, and drops
 * any benefit whose id, texts or image end up null or empty. Benefits is assigned only there, so
 * the translations reflect the translation service's state when the provider was created.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Providers.JsonConfigProvider;

namespace QuaveRa.App.Member.Shared.Providers.PremiumBenefits
{
    public class PremiumBenefitProvider : IPremiumBenefitProvider
    {
        private const string ResourceId = @"Resources.Config.PremiumBenefits.json";

        private readonly ITranslationService _translationService;

        private readonly IJsonConfigProvider _jsonConfigProvider;
        private readonly IList<PremiumBenefitConfig> _config;

        public IList<PremiumBenefit> Benefits { get; private set; }

        public PremiumBenefitProvider(ITranslationService translationService, IJsonConfigProvider jsonConfigProvider)
        {
            _jsonConfigProvider = jsonConfigProvider;
            _translationService = translationService;

            _config = _jsonConfigProvider.GetConfig<List<PremiumBenefitConfig>>(ResourceId);

            TranslatePremiumBenefits();
        }

        private void TranslatePremiumBenefits()
        {
            // GroupBy keeps first-appearance order, so entries a, b, a yield benefits a and b,
            // with the first a's data.
            Benefits =
                _config
                    .GroupBy(benefit => benefit.Id)
                    .Select(benefit => benefit.First())
                    .Select(MapPremiumBenefit)
                    .Where(IsBenefitDataValid)
                    .ToList();
        }

        private PremiumBenefit MapPremiumBenefit(PremiumBenefitConfig config)
        {
            return new PremiumBenefit(config.Id,
                GetBenefitTranslation(config.TitleKey),
                GetBenefitTranslation(config.DescriptionKey),
                config.Image);
        }

        private bool IsBenefitDataValid(PremiumBenefit benefit)
        {
            // A key with no translation leaves an empty or null title or description, which
            // removes that benefit too.
            return !new[] {benefit.Id, benefit.Title, benefit.Description, benefit.Image}.IsAnyStringNullOrEmpty();
        }

        private string GetBenefitTranslation(string key) =>
            _translationService.GetTranslation(key, "PremiumBenefitsPageText");
    }
}
