/*
 * Content-card messaging. It exposes all cards as a List, plus separate inbox and dashboard
 * sequences. Log methods report display, clicks, impressions, dismissals and reads.
 * MarkMessagesReadAsync and RefreshAsync are the only asynchronous members.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Models.Messaging;

namespace QuaveRa.App.Member.Shared.Services.Messaging
{
    public interface IMessagingService
    {
        List<IContentCard> AllContent { get;}

        IEnumerable<IContentCard> InboxMessages { get; }

        IEnumerable<IContentCard> DashboardContent { get; }

        void LogDisplayed();

        void LogCardClicked(IContentCard contentCard);

        void LogCardImpression(IContentCard contentCard);

        void LogCardDismissed(IContentCard contentCard);

        void LogCardRead(IContentCard contentCard);

        Task MarkMessagesReadAsync(IEnumerable<IContentCard> contentCards);

        Task RefreshAsync();

        /// <summary>
        /// Unread inbox state is exposed both as a flag and as a count.
        /// </summary>
        bool HasUnreadInboxMessages { get; }

        int UnreadInboxMessagesCount { get; }
    }
}
