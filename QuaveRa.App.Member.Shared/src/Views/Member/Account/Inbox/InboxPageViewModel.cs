/*
 * Backs the inbox page by holding the current list of content cards and exposing commands for
 * tapping a card, pull-to-refresh and closing. Messages is replaced only by LoadAllCardsAsync,
 * which runs on page initialization and whenever an InboxMessagesChangedEvent is received. The
 * refresh command just awaits the messaging service's RefreshAsync and toggles the busy flag.
 * Closing the page, or the page becoming inactive, hands the cards currently in Messages to the
 * service to be marked read, started without awaiting.
 */
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Services.Messaging;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Akavache;
using QuaveRa.App.Common.Helpers;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.WellKnown;
using Xamarin.Essentials;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.Inbox
{
	[ResourceClass(Category = "InboxText")]
	public class InboxPageViewModel : ViewModelBase
	{
		public ObservableCollection<IContentCard> Messages
		{
			get => messages;
			set
			{
				if (Equals(Messages, value))
					return;
				messages = value;
				OnPropertyChanged(nameof(Messages));
			}
		}

		[ResourceString]
		public override string PageTitle
		{
			get => pageTitle;
			set
			{
				if (string.Equals(pageTitle, value, StringComparison.Ordinal))
					return;

				pageTitle = value;
				OnPropertyChanged(nameof(PageTitle));
			}
		}

		public ICommand MessageSelectedCommand
		{
			get => messageSelectedCommand;
			set
			{
				if (Equals(messageSelectedCommand, value))
					return;
				messageSelectedCommand = value;
				OnPropertyChanged(nameof(MessageSelectedCommand));
			}
		}

		public ICommand RefreshInboxCommand
		{
			get => refreshInboxCommand;
			set
			{
				if (Equals(refreshInboxCommand, value))
					return;
				refreshInboxCommand = value;
				OnPropertyChanged(nameof(RefreshInboxCommand));
			}
		}

		public bool IsRefreshingInbox
		{
			get => isRefreshingInbox;
			set
			{
				if (isRefreshingInbox == value)
					return;

				isRefreshingInbox = value;
				OnPropertyChanged(nameof(IsRefreshingInbox));
			}
		}

		readonly IMessagingService _messagingService;
		ObservableCollection<IContentCard> messages;
		string pageTitle;
		ICommand messageSelectedCommand;
		ICommand refreshInboxCommand;
		bool isRefreshingInbox;

		public InboxPageViewModel(IViewModelBaseServices baseViewModelServices, IMessagingService messagingService) : base(baseViewModelServices)
		{
			_messagingService = messagingService;
			MessageSelectedCommand = HandledByPrismAsync<IContentCard>(OnMessageTappedAsync);
			RefreshInboxCommand = HandledByPrismAsync(OnRefreshInboxAsync);
			CloseCommand = HandledByPrismAsync(CloseAsync);
			// The hardware back button runs the same close path, so the cards are marked read on
			// both routes out of the page.
			OnHardwareBackButton = CloseCommand;
			SubscribeToEvent<InboxMessagesChangedEvent>(LoadAllCardsAsync);
		}

		public override async Task OnInitializeAsync(INavigationParameters parameters)
		{
			await base.OnInitializeAsync(parameters);
			await LoadAllCardsAsync();
		}

		public override Task OnNavigatedToAsync(INavigationParameters parameters)
		{
			_messagingService.LogDisplayed();
			UserEventService.PostEvent(WellKnownUserEvents.AppInboxOpened, null);
			return Task.CompletedTask;
		}

		private async Task CloseAsync()
		{
			FireAndForgetStatusHelper.Run(MarkAllReadAsync());
			await OnNavigateBackRequest(null);
		}

		private Task LoadAllCardsAsync()
		{
			// Builds a new collection from the service's InboxMessages and assigns it on the UI
			// thread, so the setter's change notification is raised on that thread.
			return ExecuteOnUIThreadAsync(() =>
			{
				var cards = _messagingService.InboxMessages;
				Messages = new ObservableCollection<IContentCard>(cards);
			});
		}

		private Task MarkAllReadAsync()
		{
			// Runs on the thread pool, and ToList takes a copy of the cards at the moment the task
			// runs, so a later replacement of Messages does not change this batch.
			return Task.Run(async () =>
			{
				await _messagingService.MarkMessagesReadAsync(Messages.ToList());
			});
		}

		private async Task OnMessageTappedAsync(IContentCard contentCard)
		{
			// Only ContentCardModel instances are logged and navigated, and other IContentCard
			// types do nothing. A card with a null or empty Url is still logged as clicked but
			// causes no navigation.
			if (contentCard is ContentCardModel card)
			{
				_messagingService.LogCardClicked(card);
				if (!string.IsNullOrEmpty(card.Url))
				{
					try
					{
						// External URLs open as a modal, and other URLs are pushed as a normal
						// navigation. Any exception thrown by either navigation is caught and
						// dropped.
						if (card.IsExternalUrl)
							await OnNavigateModalRequest(card.Url, null);
						else
							await OnNavigateRequest(card.Url, null);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		private async Task OnRefreshInboxAsync()
		{
			try
			{
				// The finally block clears the flag even when RefreshAsync throws, so the refresh
				// indicator never stays on.
				IsRefreshingInbox = true;
				await _messagingService.RefreshAsync();
			}
			finally
			{
				IsRefreshingInbox = false;
			}
		}

		protected override Task OnIsActiveChangedAsync()
		{
			// Deactivation marks the cards read as well, not only an explicit close.
			if (!IsActive)
			{
				FireAndForgetStatusHelper.Run(MarkAllReadAsync());
			}
			return base.OnIsActiveChangedAsync();
		}
	}
}
