/*
 * Contract over a set of content cards. AllContent is exposed as a concrete List, while
 * InboxMessages and DashboardContent are read-only enumerables. The Log methods record display,
 * click, impression, dismissal and read events and return void; every one except LogDisplayed
 * takes a card. Marking messages read and refreshing are the only asynchronous members, and unread
 * inbox state is offered both as a flag and as a count.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using QuaveRa.App.Common.Contracts.Contracts;
using QuaveRa.App.Member.Shared.Models.Messaging;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IMessagingService
	{
		List<IContentCard> AllContent { get; }

		IEnumerable<IContentCard> InboxMessages { get; }
		IEnumerable<IContentCard> DashboardContent { get; }

		void LogDisplayed();
		void LogCardClicked(IContentCard contentCard);
		void LogCardImpression(IContentCard contentCard);
		void LogCardDismissed(IContentCard contentCard);
		void LogCardRead(IContentCard contentCard);

		Task MarkMessagesReadAsync(IEnumerable<IContentCard> contentCards);
		Task RefreshAsync();

		bool HasUnreadInboxMessages { get; }
		int UnreadInboxMessagesCount { get; }
	}
}
