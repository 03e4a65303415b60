/*
 * Code-behind for a XAML-defined view whose constructor only loads the markup-declared UI.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.GymEntry
{
    public partial class GymEntryExplanationPage
    {
        public GymEntryExplanationPage()
        {
            // Loads the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
