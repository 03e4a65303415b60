/*
 * Code-behind for a XAML page; its constructor loads the page's markup-defined content.
 */
namespace QuaveRa.App.Member.Shared.Developer.DeveloperMenuPage
{
    public partial class DeveloperMenuPage
    {
	    public DeveloperMenuPage()
	    {
		    InitializeComponent();
	    }
    }
}
