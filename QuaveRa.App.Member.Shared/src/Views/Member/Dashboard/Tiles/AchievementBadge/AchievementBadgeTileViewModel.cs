/*
 * Backs the dashboard's achievement badge tile. On data load it fetches the member's badges from
 * the badge service and keeps both the full set and the latest visit-count badge as bindable
 * properties, using SetProperty so the view is notified. Tapping the tile opens the badge page as
 * a modal and passes the latest badge along.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Achievements.Badges.Models;
using QuaveRa.App.Member.Shared.Achievements.Badges.Services;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AchievementBadge
{
    public class AchievementBadgeTileViewModel : TileViewModelBase
    {
        private readonly IAchievementBadgeService _achievementService;

        private MemberAchievementBadges _achievements;
        public MemberAchievementBadges Achievements
        {
            get => _achievements;
            private set => SetProperty(ref _achievements, value);
        }

        private MemberAchievementBadge _latestAchievement;
        public MemberAchievementBadge LatestAchievement
        {
            get => _latestAchievement;
            private set => SetProperty(ref _latestAchievement, value);
        }

        public AchievementBadgeTileViewModel(
            IViewModelBaseServices baseViewModelServices,
            IAchievementBadgeService achievementService)
            : base(baseViewModelServices)
        {
            _achievementService = achievementService;
        }

        protected async override Task OnLoadDataAsync()
        {
            Achievements = await _achievementService.GetMemberAchievementBadges();
            // The null-conditional means a null result from the service leaves LatestAchievement
            // null instead of throwing.
            LatestAchievement = Achievements?.LatestNumberOfVisitsBadge;
        }

        internal async override Task TileTappedAsync(object isAutoNavigate)
        {
            var navigationStack = "AchievementBadgePage";

            var navParams = new NavigationParameters();
            // The value is whatever the last load set, so it is null if loading has not finished
            // or the member has no badge yet.
            navParams.Add("achievementBadge", LatestAchievement);

            await OnNavigateModalRequest(navigationStack, navParams);
        }
    }
}
