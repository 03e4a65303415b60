/*
 * Code-behind that only loads the XAML layout for the user events test page.
 */
namespace QuaveRa.App.Member.Shared.Developer.UserEvents
{
    public partial class UserEventsTestPage : QuaveRa.App.Member.Shared.Views.ContentViews.PgContentPage
    {
      public UserEventsTestPage() => this.InitializeComponent();
    }
}
