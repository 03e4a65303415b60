/*
 * Fills a dashboard tile with up to three onboarding-tip content cards from the messaging service
 * and opens a card's link when it is selected. Loading and refreshing take the same path. If the
 * tile's feature switch is off, nothing changes. Otherwise the service's dashboard content is
 * filtered, capped and stored in Messages, and an impression is logged for each stored card.
 * Selecting a card logs a read and a click, then navigates modally for external links or normally
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Services.Messaging;
using Xamarin.Forms.Internals;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.SupportAndTips
{
    public class SupportAndTipsTileViewModel : TileViewModelBase
    {
        /// <summary>
        /// The cap applies after filtering, so with five tips only the first three in the service's
        /// order are kept.
        /// </summary>
        private const int MaxNumberOfTipsToDisplay = 3;

        private readonly IMessagingService _messagingService;

        private IList<IContentCard> _messages;
        private ICommand _messageSelectedCommand;

        public IList<IContentCard> Messages
        {
            get => _messages;
            set
            {
                // Assigning an equal value raises no property-changed notice.
                if (Equals(Messages, value)) return;
                _messages = value;
                OnPropertyChanged(nameof(Messages));
            }
        }

        public ICommand MessageSelectedCommand
        {
            get => _messageSelectedCommand;
            set
            {
                if (Equals(_messageSelectedCommand, value)) return;
                _messageSelectedCommand = value;
                OnPropertyChanged(nameof(MessageSelectedCommand));
            }
        }

        public SupportAndTipsTileViewModel(
            IViewModelBaseServices baseViewModelServices,
            IMessagingService messagingService)
            : base(baseViewModelServices)
        {
            _messagingService = messagingService;

            MessageSelectedCommand = this.HandledByPrismAsync<IContentCard>(MessageSelectedAsync);
        }

        protected override Task OnRefreshDataAsync()
        {
            return OnLoadDataAsync();
        }

        protected override Task OnLoadDataAsync()
        {
            // Returning early keeps any previously loaded Messages and logs no impressions.
            if (!FeatureSwitchProvider.Braze.ShowSupportTipsTile)
            {
                return Task.CompletedTask;
            }

            // A null DashboardContent makes Messages null, which also skips the impression logging
            // below.
            Messages = _messagingService.DashboardContent?
                .Where(c => c.IsOnboardingTip)
                .Take(MaxNumberOfTipsToDisplay)
                .ToList();

            // This runs on every load and refresh, so a refresh logs impressions for the same
            // cards again.
            Messages?.ForEach(c => _messagingService.LogCardImpression(c));

            return Task.CompletedTask;
        }

        public async Task MessageSelectedAsync(IContentCard item)
        {
            // Null and any IContentCard that is not a ContentCardModel are ignored.
            if (item is ContentCardModel card)
            {
                _messagingService.LogCardRead(card);
                _messagingService.LogCardClicked(card);

                // A card with a null or empty Url is still logged as read and clicked but causes
                // no navigation.
                if (!string.IsNullOrEmpty(card.Url))
                {
                    // Exceptions from navigation are caught and discarded, so they do not reach
                    // the caller.
                    try
                    {
                        if (card.IsExternalUrl)
                        {
                            await OnNavigateModalRequest(card.Url);
                        }
                        else
                        {
                            await OnNavigateRequest(card.Url);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
