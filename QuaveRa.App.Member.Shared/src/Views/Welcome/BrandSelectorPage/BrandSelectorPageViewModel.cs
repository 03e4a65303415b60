/*
 * Builds one button per configured brand. Choosing a button makes that brand the active group
 * brand, then moves to the welcome page. Button labels come from a comma-separated translation
 * string and are matched to the configured brands by position. The buttons are then sorted by
 * label. During selection, IsBusy is set while the active brand is updated and is cleared in a
 * finally block even if the update throws. Navigation happens only after a successful update.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.Corporate;
using QuaveRa.App.Member.Shared.Corporate.Services;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.Welcome.BrandSelectorPage
{
    public class BrandSelectorPageViewModel : ViewModelBase
    {
        private readonly IGroupBrandManager _groupBrandManager;
        private readonly IAppConfiguration _appConfiguration;

        public ICommand SelectBrandCommand { get; }

        private IEnumerable<BrandButton> _brandButtons;
        public IEnumerable<BrandButton> BrandButtons
        {
            get => _brandButtons;
            set
            {
                if (Equals(_brandButtons, value)) return;

                _brandButtons = value;
                OnPropertyChanged();
            }
        }

        public BrandSelectorPageViewModel(IViewModelBaseServices baseViewModelServices,
                                          IGroupBrandManager groupBrandManager,
                                          IAppConfiguration appConfiguration) : base(baseViewModelServices)
        {
            _groupBrandManager = groupBrandManager;
            _appConfiguration = appConfiguration;

            // The command parameter is the brand string handed to SelectBrandAsync.
            SelectBrandCommand = HandledByPrismAsync<string>(SelectBrandAsync);
        }

        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            var brands = _appConfiguration.Brands;
            var brandDisplayText = GetBrandText();

            var temporaryBrandButtons = new List<BrandButton>();
            // Each label is looked up by the brand's position, so the translation needs at least
            // as many entries as there are brands, or the index lookup throws. A brand listed
            // twice gets the label of its first occurrence, because IndexOf finds the first match.
            foreach (var brand in brands)
            {
                temporaryBrandButtons.Add(new BrandButton
                {
                    Brand = brand,
                    Icon = $"icon_{brand.ToLowerInvariant()}.png",
                    Text = brandDisplayText[brands.IndexOf(brand)]
                });
            }
            // OrderBy is deferred, so the sort runs each time BrandButtons is enumerated.
            BrandButtons = temporaryBrandButtons.OrderBy(o => o.Text);

            return base.OnInitializeAsync(parameters);
        }

        private async Task SelectBrandAsync(string brand)
        {
            try
            {
                IsBusy = true;
                // Group.Create receives the lower-cased brand; for example, "Alpha" becomes
                // "alpha".
                var selectedGroupBrand = Group.Create(brand.ToLower());
                await _groupBrandManager.UpdateActiveGroupBrand(selectedGroupBrand);
            }
            finally
            {
                IsBusy = false;
            }

            // Reached only if the update did not throw; IsBusy is already false here.
            await OnNavigateRequest("WelcomePage");
        }

        private string[] GetBrandText()
        {
            string buttonText = TranslationService.GetTranslation("ButtonTextForBrands", "RegionSelectorPageText");
            // Split keeps surrounding spaces, so "A, B" yields "A" and " B".
            string[] chunks = buttonText.Split(',');

            return chunks;
        }
    }
}
