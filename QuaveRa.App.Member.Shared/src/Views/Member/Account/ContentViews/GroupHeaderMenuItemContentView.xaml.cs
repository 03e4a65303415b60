/*
 * A Xamarin.Forms content view defined in XAML, compiled at build time, whose constructor only
 * loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using QuaveRa.App.Member.Shared.Models.Navigation;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroupHeaderMenuItemContentView : ContentView
    {
        public GroupHeaderMenuItemContentView()
        {
            // Builds the view's elements from its XAML; named children stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
