/*
 * Builds the welcome benefit list once, at construction, from the embedded WelcomeBenefits JSON.
 * Each entry's title and description keys are translated, and its image name is swapped for the
 * active brand's variant when that image exists. Benefits with any null or empty field after this
 * mapping are dropped. Unlike the premium benefits, duplicate Ids are kept, and the list is not
 * rebuilt when translations later change.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Providers.Images;
using QuaveRa.App.Member.Shared.Providers.JsonConfigProvider;

namespace QuaveRa.App.Member.Shared.Providers.WelcomeBenefits
{
    public class WelcomeBenefitsProvider : IWelcomeBenefitsProvider
    {
        private const string ResourceId = @"Resources.Config.WelcomeBenefits.json";

        private readonly ITranslationService _translationService;
        private readonly IBrandImageProvider _brandImageProvider;

        private readonly IList<WelcomeBenefitConfig> _config;
        private readonly IJsonConfigProvider _jsonConfigProvider;

        public IList<WelcomeBenefit> Benefits { get; private set; }

        public WelcomeBenefitsProvider(ITranslationService translationService,
            IJsonConfigProvider jsonConfigProvider, IBrandImageProvider brandImageProvider)
        {
            _jsonConfigProvider = jsonConfigProvider;
            _translationService = translationService;
            _brandImageProvider = brandImageProvider;

            // Newtonsoft.Json fills the IList interface with a List instance.
            _config = _jsonConfigProvider.GetConfig<IList<WelcomeBenefitConfig>>(ResourceId);

            TranslateWelcomeBenefits();
        }

        private void TranslateWelcomeBenefits()
        {
            // Entries keep their JSON order; mapping runs before filtering, so the validity check
            // sees the translated texts and the resolved image name.
            Benefits = _config.Select(MapWelcomeBenefit).Where(IsBenefitDataValid).ToList();
        }

        [Conditional("DEBUG")]
        private void Validate()
        {
            foreach (var benefit in _config)
            {
                if (new[] {benefit.Id, benefit.TitleKey, benefit.DescriptionKey, benefit.Image}
                    .IsAnyStringNullOrEmpty())
                {
                }
            }
        }

        private WelcomeBenefit MapWelcomeBenefit(WelcomeBenefitConfig config)
        {
            return new WelcomeBenefit(config.Id,
                GetBenefitTranslation(config.TitleKey),
                GetBenefitTranslation(config.DescriptionKey),
                _brandImageProvider.GetBrandSpecificImageName(config.Image));
        }

        private bool IsBenefitDataValid(WelcomeBenefit benefit)
        {
            return !new[] {benefit.Id, benefit.Title, benefit.Description, benefit.Image}.IsAnyStringNullOrEmpty();
        }

        /// <summary>
        /// Texts are looked up with WelcomeBenefitsText as the second argument, not the
        /// PremiumBenefitsPageText value that the premium provider passes.
        /// </summary>
        private string GetBenefitTranslation(string key) =>
            _translationService.GetTranslation(key, "WelcomeBenefitsText");
    }
}
