/*
 * Defines a page whose layout comes entirely from compiled XAML, with no logic beyond loading it.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.TestPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StreaksEngineTestPage
    {
        public StreaksEngineTestPage()
        {
            // Builds the XAML-defined content; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
