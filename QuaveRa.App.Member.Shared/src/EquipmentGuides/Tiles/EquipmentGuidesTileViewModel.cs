/*
 * Dashboard tile view model that fetches equipment guides through the cached client and opens a
 * category page when a category is tapped. OnLoadDataAsync starts the load without awaiting it.
 * The fetched list lands in Equipment, which raises a change notification for bindings. A tap
 * passes the chosen category to the page as a navigation parameter.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.EquipmentGuides.CachedClient;
using QuaveRa.App.Member.Shared.EquipmentGuides.Models;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;

namespace QuaveRa.App.Member.Shared.EquipmentGuides.Tiles
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class EquipmentGuidesTileViewModel : TileViewModelBase
    {
        private readonly ICachedEquipmentGuidesClient _equipmentGuidesClient;
        private Equipment _equipment;

        public Equipment Equipment
        {
            get => _equipment;
            private set
            {
                // Equipment does not override Equals, so this compares references. Assigning the
                // same instance again raises no change notification.
                if (Equals(_equipment, value))
                {
                    return;
                }

                _equipment = value;
                OnPropertyChanged(nameof(Equipment));
            }
        }

        public EquipmentGuidesTileViewModel(ICachedEquipmentGuidesClient equipmentGuidesClient,
                                            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _equipmentGuidesClient = equipmentGuidesClient;
        }

        [SuppressMessage("Style",
                         "IDE0022:Use expression body for methods",
                         Justification = "Overridden signature must return Task")]
        protected override Task OnLoadDataAsync()
        {
            // Returns at once instead of waiting for the fetch, so tile loading is not held up by
            // the network call.
            FireAndForgetStatusHelper.Run(LoadEquipmentGuides());
            return Task.CompletedTask;
        }

        [UsedImplicitly]
        private Task LoadEquipmentGuides() =>
            ExecuteBackgroundWorkAsync(async () =>
            {
                var client = _equipmentGuidesClient;
                Equipment = await client.GetEquipmentGuidesAsync();
            });

        internal override async Task TileTappedAsync(object commandParameter)
        {
            // Only taps that carry an EquipmentCategory navigate. Any other parameter, including
            // null, does nothing.
            if (commandParameter is EquipmentCategory category)
            {
                var navigationParameters = new NavigationParameters
                {
                    { "equipmentGuideCategory", category }
                };

                await OnNavigateRequest("EquipmentCategoryPage",
                                        navigationParameters);
            }
        }
    }
}
