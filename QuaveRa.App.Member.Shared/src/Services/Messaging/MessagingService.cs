/*
 * Holds the content cards fetched from the content card service in AllContent. The inbox, the
 * dashboard and the unread count are worked out from it on every read. LoadCardsAsync replaces
 * AllContent and publishes both change events; it runs after RefreshAsync and whenever the card
 * service invokes its UpdateHandler. MarkMessagesReadAsync logs the reads and also sets the local
 * read flag, so the counts change before the next load.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Events;
using QuaveRa.App.Common.Contracts.Contracts;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.Messaging;

namespace QuaveRa.App.Member.Shared.Services.Messaging
{
    /// <summary>
    /// Keeps the content cards of the content card service: the inbox takes the cards aimed at
    /// the inbox, the dashboard those aimed at the dashboard, dismissed cards are left out of both.
    /// Each reload publishes the inbox and dashboard change events.
    /// </summary>
    public class MessagingService : IMessagingService
    {
        private readonly IBrazeContentCardService _contentCardService;
        private readonly IEventAggregator _eventAggregator;

        public MessagingService(IBrazeContentCardService contentCardService, IEventAggregator eventAggregator)
        {
            _contentCardService = contentCardService;
            _eventAggregator = eventAggregator;
            // The card service calls back when its cards change (e.g. after a refresh finished).
            _contentCardService.UpdateHandler = () => LoadCardsAsync();
        }

        /// <summary>
        /// Replaced as a whole on each load rather than changed in place. It starts empty, so the
        /// derived lists are empty before the first load.
        /// </summary>
        public List<IContentCard> AllContent { get; private set; } = new List<IContentCard>();

        /// <summary>
        /// Pinned cards come first, then the newest within each group; an old pinned card shows
        /// above a new unpinned one.
        /// </summary>
        public IEnumerable<IContentCard> InboxMessages => AllContent
            .Where(c => c.IsInbox && !c.IsDismissed)
            .OrderByDescending(c => c.IsPinned)
            .ThenByDescending(c => c.Created)
            .ToList();

        /// <summary>
        /// Keeps the card service's order; unlike the inbox, no sorting is applied.
        /// </summary>
        public IEnumerable<IContentCard> DashboardContent => AllContent
            .Where(c => c.IsDashboardContent && !c.IsDismissed)
            .ToList();

        public bool HasUnreadInboxMessages => UnreadInboxMessagesCount > 0;

        /// <summary>
        /// The filtered and sorted inbox is rebuilt on each read of the count.
        /// </summary>
        public int UnreadInboxMessagesCount => InboxMessages.Count(c => !c.IsRead);

        public void LogDisplayed() => _contentCardService.LogDisplayed();

        public void LogCardClicked(IContentCard contentCard) => _contentCardService.LogCardClicked(contentCard);

        public void LogCardImpression(IContentCard contentCard) => _contentCardService.LogCardImpression(contentCard);

        public void LogCardDismissed(IContentCard contentCard) => _contentCardService.LogCardDismissed(contentCard);

        public void LogCardRead(IContentCard contentCard) => _contentCardService.LogCardRead(contentCard);

        public Task MarkMessagesReadAsync(IEnumerable<IContentCard> contentCards)
        {
            // Null input counts as no cards. Only unread cards are taken, so cards already read
            // are not logged again.
            var unread = contentCards?.Where(c => !c.IsRead).ToList() ?? new List<IContentCard>();
            foreach (var card in unread)
            {
                _contentCardService.LogCardRead(card);
                // Only ContentCardModel instances get their IsRead flag set locally; other card
                // types are only logged.
                if (card is ContentCardModel model)
                {
                    model.IsRead = true;
                }
            }

            // The inbox event is published only when at least one card changed, and the dashboard
            // event is not published here.
            if (unread.Any())
            {
                _eventAggregator.GetEvent<InboxMessagesChangedEvent>().Publish();
            }

            // All the work is synchronous, so a completed task is returned.
            return Task.CompletedTask;
        }

        public async Task RefreshAsync()
        {
            // The refresh is awaited before the cards are read, so the load sees the refreshed
            // cards.
            await _contentCardService.RefreshAsync();
            await LoadCardsAsync();
        }

        private async Task LoadCardsAsync()
        {
            var cards = await _contentCardService.GetCardsAsync();
            // A null card list becomes empty, so the derived lists and counts never meet null.
            AllContent = cards ?? new List<IContentCard>();

            _eventAggregator.GetEvent<InboxMessagesChangedEvent>().Publish();
            _eventAggregator.GetEvent<DashboardMessagesChangedEvent>().Publish();
        }
    }
}
