/*
 * Decides whether the dashboard shows the latest-unlocked-achievement tile. The constructor fixes
 * the tile's view, order, automation id and feature switch. Once the base rule's switch and
 * member-status checks pass, visibility rests wholly on the achievement badge service.
 */
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.AppModels.Messages;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AchievementBadge;
using QuaveRa.Api.Contracts.V2;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Achievements.Badges.Services;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class AchievementBadgeTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IAchievementBadgeService _achievementService;
        public AchievementBadgeTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider, IAchievementBadgeService achievementService)
        {
            _achievementService = achievementService;

            // When this switch is false, the base Run returns the details hidden without calling
            // the badge service.
            FeatureSwitchesVisibility = featureSwitchProvider.Achievements.Badges.ShowTile;

            Details = new TileDetails
            {
                View = typeof(AchievementBadgeTile),
                Order = dashboardConfigProvider.Config.TileOrder.AchievementBadge,
                AutomationId = TileAutomationIdProvider.AchievementBadge
            };
        }

        /// <summary>
        /// No status or package lists are set, so any member not stopped by the base's fixed status
        /// checks reaches this call. The member argument is not used.
        /// </summary>
        protected override Task<bool> IsVisibleAsync(MemberDetails member)
        {
            return _achievementService.ShouldShowLatestUnlockedAchievementTile();
        }
    }
}
