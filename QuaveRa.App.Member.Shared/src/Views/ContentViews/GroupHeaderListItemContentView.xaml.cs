/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from its paired XAML.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class GroupHeaderListItemContentView : ContentView
    {
        public GroupHeaderListItemContentView()
        {
            // Loads the XAML-defined children, so skipping this call leaves the view empty.
            this.InitializeComponent();
        }
    }
}
