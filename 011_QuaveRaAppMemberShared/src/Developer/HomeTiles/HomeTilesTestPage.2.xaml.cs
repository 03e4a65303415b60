using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Developer.HomeTiles
{
    public partial class HomeTilesTestPage : PgContentPage
    {
    }
}
