/*
 * Supplies a dashboard tile with up to three workout-tip content cards from the messaging service
 * and reports what the member sees and taps. Loading and refreshing share one path: when the
 * feature switch allows, dashboard content is filtered to workout tips, trimmed, published through
 * Workouts, and an impression is logged for each shown card. Selecting a card logs a read and a
 * click, then navigates to its URL.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Services.Messaging;
using Xamarin.Forms.Internals;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Workouts {
    public class WorkoutsTileViewModel : TileViewModelBase {
        /// <summary>
        /// Caps the tile, so with five workout tips only the first three in content order appear.
        /// </summary>
        const int MaxNumberOfWorkoutsToDisplay = 3;
        readonly IMessagingService _messagingService;

        IList<IContentCard> _workouts;

        public IList<IContentCard> Workouts {
            get => _workouts;
            set {
                if (Equals(Workouts, value)) {
                    return;
                }

                _workouts = value;
                OnPropertyChanged(nameof(Workouts));
            }
        }

        ICommand _messageSelectedCommand;
        public ICommand MessageSelectedCommand {
            get => _messageSelectedCommand;
            set {
                if (Equals(_messageSelectedCommand, value)) {
                    return;
                }
                _messageSelectedCommand = value;
                OnPropertyChanged(nameof(MessageSelectedCommand));
            }
        }

        public WorkoutsTileViewModel(IMessagingService messagingService, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices) {
            _messagingService = messagingService;
            MessageSelectedCommand = HandledByPrismAsync<IContentCard>(MessageSelectedAsync);
        }

        /// <summary>
        /// Refresh rebuilds the list from the service's current content exactly as the first load
        /// does.
        /// </summary>
        protected override Task OnRefreshDataAsync() => OnLoadDataAsync();
        protected override Task OnLoadDataAsync() {
            // With the switch off, Workouts keeps whatever it held before.
            if (!FeatureSwitchProvider.Braze.ShowWorkoutsTile) {
                return Task.CompletedTask;
            }

            // If DashboardContent is null, Workouts becomes null and the next line logs no
            // impressions.
            Workouts = _messagingService.DashboardContent?.Where(c => c.IsWorkoutsTip).Take(MaxNumberOfWorkoutsToDisplay).ToList();
            Workouts?.ForEach(c => _messagingService.LogCardImpression(c));
            return Task.CompletedTask;
        }

        public async Task MessageSelectedAsync(IContentCard item) {
            // Cards of any other IContentCard type are neither logged nor opened.
            if (item is ContentCardModel card) {
                _messagingService.LogCardRead(card);
                _messagingService.LogCardClicked(card);

                // A card without a URL still counts as read and clicked.
                if (!string.IsNullOrEmpty(card.Url)) {
                    try {
                        // External links open modally; others use ordinary navigation.
                        if (card.IsExternalUrl) {
                            await OnNavigateModalRequest(card.Url, null);
                        }
                        else {
                            await OnNavigateRequest(card.Url, null);
                        }
                    }
                    catch {
                    }
                }
            }
        }
    }
}
