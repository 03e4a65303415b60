/*
 * Declares a content card service: refreshing and fetching cards, a settable badge count and
 * update callback, and synchronous logging of display, click, impression, dismissal and read for
 * each card.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prism.Logging;

namespace QuaveRa.App.Member.Shared.Models.Messaging
{
    public interface IBrazeContentCardService
    {
        int BadgeCount { get; set; }

        /// <summary>
        /// This is a single Action property, not an event, so assigning it replaces any handler set
        /// before.
        /// </summary>
        Action UpdateHandler { get; set; }

        Task RefreshAsync();

        Task<List<IContentCard>> GetCardsAsync();

        void LogDisplayed();

        void LogCardClicked(IContentCard contentCard);

        void LogCardImpression(IContentCard contentCard);

        void LogCardDismissed(IContentCard contentCard);

        void LogCardRead(IContentCard contentCard);
    }
}
