/*
 * Code-behind for a page whose layout comes from its XAML markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Views
{
    public partial class AchievementBadgePage : PgContentPage
    {
        public AchievementBadgePage()
        {
            // Builds the XAML-declared elements, so they exist before the page is used.
            InitializeComponent();
        }
    }
}
