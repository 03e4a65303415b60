/*
 * Gives a dashboard tile one content card. On every load or refresh it takes the first card from
 * the messaging service's dashboard content that the subclass's IsValidContentCard accepts, logs
 * an impression for it and calls OnDataUpdated. Setting CurrentCard also sets TileType to the
 * card's runtime type name. A tap on a ContentCardModel logs a click, posts a tile-tapped user
 * event and, if the card has a URL, navigates to it.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.DataTransfer;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.WellKnown;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    /// <summary>
    /// Base of the tiles that show a dashboard content card: the first card the subclass accepts
    /// becomes CurrentCard, and a tap opens the card's link.
    /// </summary>
    public abstract class BrazeTileViewModelBase : TileViewModelBase
    {
        private readonly IMessagingService _messagingService;
        private readonly IUserEventService _userEventService;
        private readonly IDashboardConfigProvider _dashboardConfigProvider;
        private IContentCard _currentCard;
        private string _tileType;

        protected BrazeTileViewModelBase(
            IViewModelBaseServices baseViewModelServices,
            IMessagingService messagingService,
            IUserEventService userEventService,
            IDashboardConfigProvider dashboardConfigProvider)
            : base(baseViewModelServices)
        {
            _messagingService = messagingService;
            _userEventService = userEventService;
            _dashboardConfigProvider = dashboardConfigProvider;
        }

        public IContentCard CurrentCard
        {
            get => _currentCard;
            private set
            {
                // Assigning the same card again changes nothing, and TileType stays as it was.
                if (Equals(_currentCard, value)) return;
                _currentCard = value;
                OnPropertyChanged();
                // The view picks its layout by the card's model type, e.g. "ImageCardModel".
                TileType = value?.GetType().Name;
            }
        }

        public string TileType
        {
            get => _tileType;
            private set
            {
                if (string.Equals(_tileType, value)) return;
                _tileType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Decides which cards this tile may show; it is called on the cards in order until one
        /// returns true.
        /// </summary>
        protected abstract bool IsValidContentCard(IContentCard card);

        /// <summary>
        /// Runs after every load or refresh, so subclasses can read extra values from CurrentCard.
        /// </summary>
        public virtual void OnDataUpdated()
        {
        }

        protected override Task OnLoadDataAsync()
        {
            // Null dashboard content or no accepted card gives a null card, and therefore a null
            // TileType.
            CurrentCard = _messagingService.DashboardContent?.FirstOrDefault(IsValidContentCard);

            if (CurrentCard != null)
            {
                // An impression is logged on each load and each refresh that finds a card, even
                // when it is the same card again.
                _messagingService.LogCardImpression(CurrentCard);
            }

            // This also runs when no card was found, so overrides may see a null CurrentCard.
            OnDataUpdated();
            return Task.CompletedTask;
        }

        /// <summary>
        /// A refresh repeats the load exactly, including the impression log.
        /// </summary>
        protected override Task OnRefreshDataAsync() => OnLoadDataAsync();

        internal override async Task TileTappedAsync(object commandParameter)
        {
            // Cards of any other IContentCard type ignore taps completely: no click log, no event.
            if (!(CurrentCard is ContentCardModel card))
            {
                return;
            }

            _messagingService.LogCardClicked(card);
            // Logged before the URL check, so a tap on a card without a URL still counts. The tile
            // name is the subclass's type name with "ViewModel" removed, so "OfferTileViewModel"
            // gives "OfferTile"; the tab is null when the tile has no Details.
            _userEventService.PostEvent(WellKnownUserEvents.DashboardTileTapped, new UserEventProperties
            {
                { "dashboard_tile", GetType().Name.Replace("ViewModel", string.Empty) },
                { "dashboard_tab", Details == null ? null : _dashboardConfigProvider.GetParentTabOfTile(Details.Order).ToString() }
            });

            if (string.IsNullOrEmpty(card.Url))
            {
                return;
            }

            // External links open as a modal, others by normal navigation, as in the inbox.
            if (card.IsExternalUrl)
            {
                await OnNavigateModalRequest(card.Url);
            }
            else
            {
                await OnNavigateRequest(card.Url);
            }
        }
    }
}
