/*
 * Builds a dashboard tile that lists up to three nutrition-tip content cards from the messaging
 * service and handles a tap on one of them. Loading and refreshing share one path: it filters the
 * service's dashboard content, publishes the result through a change-notifying property and logs
 * an impression for each card shown. Selecting a card logs a read and a click, then opens the
 * card's link, modally when the link is external.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Services.Messaging;
using Xamarin.Forms.Internals;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Nutrition
{
    public class NutritionTileViewModel : TileViewModelBase
    {
        private const int MaxNumberOfRecipesToDisplay = 3;
        private readonly IMessagingService _messagingService;
        private IList<IContentCard> recipes;
        private ICommand messageSelectedCommand;

        public IList<IContentCard> Recipes
        {
            get => recipes;
            set
            {
                // The comparison is on the list reference, so assigning the same instance again
                // raises no change notification.
                if (Equals(Recipes, value)) return;

                recipes = value;
                OnPropertyChanged(nameof(Recipes));
            }
        }

        public ICommand MessageSelectedCommand
        {
            get => messageSelectedCommand;
            set
            {
                if (Equals(messageSelectedCommand, value)) return;

                messageSelectedCommand = value;
                OnPropertyChanged(nameof(MessageSelectedCommand));
            }
        }

        public NutritionTileViewModel(
            IMessagingService messagingService,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _messagingService = messagingService;

            MessageSelectedCommand = this.HandledByPrismAsync<IContentCard>(MessageSelectedAsync);
        }

        protected override Task OnRefreshDataAsync() => OnLoadDataAsync();

        protected override Task OnLoadDataAsync()
        {
            // With the switch off, Recipes keeps whatever it held before, so a refresh leaves
            // earlier cards in place.
            if (!FeatureSwitchProvider.Braze.ShowNutritionTile)
            {
                return Task.CompletedTask;
            }

            // A null DashboardContent leaves Recipes null, so the next line logs nothing;
            // otherwise, five tips yield the first three in the service's order.
            Recipes = _messagingService.DashboardContent?
                .Where(c => c.IsNutritionTip)
                .Take(MaxNumberOfRecipesToDisplay)
                .ToList();

            Recipes?.ForEach(c => _messagingService.LogCardImpression(c));

            return Task.CompletedTask;
        }

        public async Task MessageSelectedAsync(IContentCard item)
        {
            // Items that are not ContentCardModel are ignored entirely, with nothing logged.
            if (item is ContentCardModel card)
            {
                _messagingService.LogCardRead(card);
                _messagingService.LogCardClicked(card);

                if (!string.IsNullOrEmpty(card.Url))
                {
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
