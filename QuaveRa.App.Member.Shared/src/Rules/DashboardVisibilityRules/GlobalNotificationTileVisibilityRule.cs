/*
 * Decides whether the GlobalNotificationTile appears on the dashboard. Besides the global-messages
 * feature switch, it asks the cached messages client for the current global message. The tile
 * shows only when a message comes back.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class GlobalNotificationTileVisibilityRule : BaseTileVisibilityRule
    {
        /// <summary>
        /// A cached client, so repeated checks may reuse an earlier fetched global message rather
        /// than calling out each time.
        /// </summary>
        private readonly ICachedMessagesClient _messagesClient;

        public GlobalNotificationTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            ICachedMessagesClient messagesClient)
        {
            _messagesClient = messagesClient;

            FeatureSwitchesVisibility = featureSwitchProvider.Messages.ShowGlobalTile;

            Details = new TileDetails
            {
                View = typeof(GlobalNotificationTile),
                Order = dashboardConfigProvider.Config.TileOrder.GlobalNotification,
                AutomationId = TileAutomationIdProvider.GlobalNotification,
            };
        }

        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // Only null versus non-null matters here; the message content itself is not inspected
            // by this rule.
            AppModels.Messages.UrlMessage notification = await _messagesClient.GetGlobalMessageAsync();
            return notification != null;
        }
    }
}
