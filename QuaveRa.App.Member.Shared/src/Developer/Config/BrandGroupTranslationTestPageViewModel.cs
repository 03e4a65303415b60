/*
 * Backs a developer page that shows the active group, the active brand and the device culture
 * name. The constructor reads these once from the group-brand provider and the culture service
 * into bindable string properties. Nothing here reloads them afterwards. The close command also
 * serves as the hardware back button.
 */
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Corporate.Providers;
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Developer.Config
{
    [ResourceClass(Category = "BrandGroupTranslationTestPageText")]
    public class BrandGroupTranslationTestPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Used only by the constructor's one-time lookup; no other member here reads it.
        /// </summary>
        private readonly IGroupBrandProvider _groupBrandProvider;
        private readonly ICultureService _cultureService;

        private string _title;
        private string _selectedGroup;
        private string _selectedBrand;
        private string _selectedDeviceCulture;

        [ResourceString]
        public string Title
        {
            get => _title;
            set
            {
                // The comparison is ordinal, so a value differing only in case still raises
                // PropertyChanged, while an equal value (including null to null) raises nothing.
                if (string.Equals(_title, value, System.StringComparison.Ordinal)) return;
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public string SelectedGroup
        {
            get => _selectedGroup;
            set
            {
                if (string.Equals(_selectedGroup, value, System.StringComparison.Ordinal)) return;
                _selectedGroup = value;
                OnPropertyChanged(nameof(SelectedGroup));
            }
        }

        public string SelectedBrand
        {
            get => _selectedBrand;
            set
            {
                if (string.Equals(_selectedBrand, value, System.StringComparison.Ordinal)) return;
                _selectedBrand = value;
                OnPropertyChanged(nameof(SelectedBrand));
            }
        }
        public string SelectedDeviceCulture
        {
            get => _selectedDeviceCulture;
            set
            {
                if (string.Equals(_selectedDeviceCulture, value, System.StringComparison.Ordinal)) return;
                _selectedDeviceCulture = value;
                OnPropertyChanged(nameof(SelectedDeviceCulture));
            }
        }

        public BrandGroupTranslationTestPageViewModel(
            ICultureService cultureService,
            IGroupBrandProvider groupBrandProvider,
            IViewModelBaseServices baseViewModelServices
            ) : base(baseViewModelServices)
        {
            _groupBrandProvider = groupBrandProvider;
            _cultureService = cultureService;

            CloseCommand = HandledByPrismAsync(
                DefaultCloseAsync);

            // The back button reuses the same command object, so both paths close the page the
            // same way.
            OnHardwareBackButton = CloseCommand;

            // The group's Identifier fills SelectedGroup, and its nested Brand's Identifier fills
            // SelectedBrand.
            var currentBrand = _groupBrandProvider.GetActiveGroupBrand();
            SelectedBrand = currentBrand.Brand.Identifier;
            SelectedGroup = currentBrand.Identifier;
            // Only the culture's Name string is kept, not the culture object.
            SelectedDeviceCulture = _cultureService.CurrentCulture.Name;
        }
    }
}
