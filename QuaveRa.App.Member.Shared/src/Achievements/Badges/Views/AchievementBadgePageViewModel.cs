/*
 * Shows one member badge passed in through navigation and tells the badge service that its unlock
 * popup has been shown. The close command and the hardware back button share one handler.
 */
using System;
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Achievements.Badges.Models;
using QuaveRa.App.Member.Shared.Achievements.Badges.Services;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Views
{
    public class AchievementBadgePageViewModel : ViewModelBase
    {
        private readonly IAchievementBadgeService _achievementService;
        
        public AchievementBadgePageViewModel(
            IAchievementBadgeService achievementService,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _achievementService = achievementService;
            
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // The back button reuses the close command, so both dismiss the page the same way.
            OnHardwareBackButton = CloseCommand;
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            // Without this key, AchievementBadge stays null and the service is not called.
            if(parameters.ContainsKey("achievementBadge"))
            {
                AchievementBadge = parameters.GetValue<MemberAchievementBadge>("achievementBadge");
                // Runs after the property is set, so the service is told about the same badge the
                // page displays.
                await _achievementService.UpdateUnlockedAchievementPopupShown(AchievementBadge);
            }
        }
        
        public MemberAchievementBadge AchievementBadge
        {
            get => _achievementBadge;
            set => Set(ref _achievementBadge, value);
        }

        
        private MemberAchievementBadge _achievementBadge;
    }
}
