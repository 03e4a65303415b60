/*
 * Loads the member's badge collection each time the sub-tab is navigated to, and posts a viewed
 * event first. Tapping a badge opens a modal page and passes the tapped badge under the
 * "achievementBadge" key. The same RefreshDataAsync routine serves both navigation and the refresh
 * command.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Achievements.Badges.Services;
using QuaveRa.App.Member.Shared.Achievements.Badges.Models;
using QuaveRa.App.Member.Shared.WellKnown;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Views
{
    public class AchievementBadgesSubTabViewModel : SubTabViewModel
    {
        private readonly IAchievementBadgeService _achievementService;
        
        public AchievementBadgesSubTabViewModel(
            IViewModelBaseServices baseViewModelServices,
            IAchievementBadgeService achievementService)
            : base(baseViewModelServices)
        {
            _achievementService = achievementService;

            RefreshCommand = HandledByPrismAsync(RefreshDataAsync);
            BadgeTappedCommand = HandledByPrismAsync<MemberAchievementBadge>(BadgeTappedAsync);

            FeatureSwitchValue = FeatureSwitchProvider.Achievements.Badges.ShowSubTab;
        }
        
        public override Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // Posted on every navigation with no payload, before any data has loaded.
            UserEventService.PostEvent(WellKnownUserEvents.AppSessionAchievementBadgesViewed, null);
            // The load is started but not awaited, so navigation finishes at once and the badges
            // arrive later.
            FireAndForgetStatusHelper.Run(RefreshDataAsync());

            return Task.CompletedTask;
        }

        public MemberAchievementBadges Achievements
        {
            get => _achievements;
            private set => Set(ref _achievements, value);
        }

        public ICommand RefreshCommand
        {
            get => _refreshCommand;
            set => Set(ref _refreshCommand, value);
        }

        public ICommand BadgeTappedCommand
        {
            get => _badgeTappedCommand;
            private set => Set(ref _badgeTappedCommand, value);
        }


        private Task RefreshDataAsync()
        {
            // Task.Run moves the work to a thread-pool thread, so IsBusy and Achievements are set
            // off the calling thread.
            return Task.Run(async ()=>
            {
                IsBusy = true;
                // The finally block clears IsBusy even if the service throws, and the exception
                // then surfaces through the returned task.
                try
                {
                    // The whole collection is replaced, and the previous one stays visible until
                    // the service returns.
                    Achievements = await _achievementService.GetMemberAchievementBadges();
                }
                finally
                {
                    IsBusy = false;
                }
            });
        }

        private async Task BadgeTappedAsync(MemberAchievementBadge memberBadge)
        {
            // The key must match the one AchievementBadgePageViewModel.OnInitializeAsync checks,
            // otherwise the page opens with no badge.
            await OnNavigateModalRequest("AchievementBadgePage", new NavigationParameters
            {
                { "achievementBadge", memberBadge }
            });
        }
        
        private MemberAchievementBadges _achievements;
        private ICommand _refreshCommand;
        private ICommand _badgeTappedCommand;
    }
}
