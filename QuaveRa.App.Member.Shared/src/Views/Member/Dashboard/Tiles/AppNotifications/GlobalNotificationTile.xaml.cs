/*
 * Two view models fill a dashboard tile's Notification through the base class's
 * LoadNotificationAsync hook, one from a cached global message and one from the current gym's
 * notification. The tile view just loads its XAML.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Messages;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Services.Gyms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications
{
    public partial class GlobalNotificationTile : AppNotificationsTile
    {
        public GlobalNotificationTile() => InitializeComponent();
    }

    public class GlobalNotificationTileViewModel : AppNotificationsTileViewModel
    {
        private readonly ICachedMessagesClient _messagesClient;

        public GlobalNotificationTileViewModel(ICachedMessagesClient messagesClient, IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices) => _messagesClient = messagesClient;

        /// <summary>
        /// The client's result is assigned as returned, null included, so this tile's Notification
        /// follows whatever the cache yields.
        /// </summary>
        protected override async Task LoadNotificationAsync() => Notification = await _messagesClient.GetGlobalMessageAsync();
    }

    public class GymNotificationTileViewModel : AppNotificationsTileViewModel
    {
        private readonly IGymInfoService _gymInfoService;

        public GymNotificationTileViewModel(IGymInfoService gymInfoService, IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices) => _gymInfoService = gymInfoService;

        protected override async Task LoadNotificationAsync()
        {
            var message = await _gymInfoService.GetCurrentGymNotification();
            // With no gym notification, Notification is left untouched and keeps any earlier
            // value, unlike the global tile.
            if (message != null)
            {
                // Only Text and Level are copied into the new UrlMessage; its other properties
                // keep their defaults.
                Notification = new UrlMessage
                {
                    Text = message.Text,
                    Level = message.Level
                };
            }
        }
    }
}
