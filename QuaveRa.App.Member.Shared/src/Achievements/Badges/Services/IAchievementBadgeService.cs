/*
 * Loads badges and drives the unlocked-badge tile and popup; once a popup is shown, callers pass
 * that badge back through UpdateUnlockedAchievementPopupShown.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Achievements.Badges.Models;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Services
{
    public interface IAchievementBadgeService
    {
        Task<MemberAchievementBadges> GetMemberAchievementBadges();
        Task<bool> ShouldShowLatestUnlockedAchievementTile();
        Task<MemberAchievementBadge> GetLatestUnlockedAchievementForPopup();
        Task UpdateUnlockedAchievementPopupShown(MemberAchievementBadge badge);
    }
}
