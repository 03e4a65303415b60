/*
 * Declares a page whose constructor only builds its markup-declared layout.
 */
namespace QuaveRa.App.Member.Shared.AppUpgrade.Pages
{
	public partial class MandatoryUpgradePage : Views.ContentViews.PgContentPage
	{
		public MandatoryUpgradePage()
		{
			InitializeComponent();
		}
	}
}
