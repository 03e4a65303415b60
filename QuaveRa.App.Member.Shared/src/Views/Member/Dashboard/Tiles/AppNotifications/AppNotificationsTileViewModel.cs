/*
 * Loads a tile's notification in the background so that loading the tile does not wait for it.
 * OnLoadDataAsync hands LoadAllDataAsync to FireAndForgetStatusHelper.Run and returns at once, and
 * the background work calls the subclass's LoadNotificationAsync. The subclass fills Notification,
 * and the view picks up the change from the setter. A tap opens the notification's Url externally.
 */
using System.Threading.Tasks;
using Akavache;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.AppModels.Messages;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using Splat;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications
{
    public abstract class AppNotificationsTileViewModel : TileViewModelBase
    {
        protected override Task OnLoadDataAsync()
        {
            FireAndForgetStatusHelper.Run(LoadAllDataAsync());
            // The caller goes on straight away; any message shows up later, when the background
            // load sets Notification.
            return Task.CompletedTask;
        }

        private Task LoadAllDataAsync()
        {
            return ExecuteBackgroundWorkAsync(LoadNotificationAsync);
        }

        protected AppNotificationsTileViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
        }
        protected abstract Task LoadNotificationAsync();

        private UrlMessage _notification;
        public UrlMessage Notification
        {
            get => _notification;
            set
            {
                // Equal values, including two nulls, return early, so setting the same message
                // again raises no change notice.
                if (Equals(_notification, value))
                {
                    return;
                }

                _notification = value;
                OnPropertyChanged(nameof(Notification));
            }
        }

        internal override Task TileTappedAsync(object commandParameter)
        {
            // Notification is null until a message has loaded; a missing notice or a blank Url
            // means the tap does nothing.
            var url = Notification?.Url;
            return !string.IsNullOrWhiteSpace(url) ? OnNavigateExternalRequestAsync(url) : Task.CompletedTask;
        }
    }
}
