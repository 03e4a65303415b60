/*
 * Code-behind for a XAML page whose constructor only loads its markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.DigitalClasses
{
    public partial class DigitalClassesPage : PgContentPage
    {
        public DigitalClassesPage()
        {
            // Builds the controls declared in the XAML; named fields stay null until this runs.
            InitializeComponent();
        }
    }
}
