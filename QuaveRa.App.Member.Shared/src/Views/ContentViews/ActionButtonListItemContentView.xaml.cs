/*
 * Xamarin.Forms content view whose layout is defined in XAML, with this code-behind only
 * constructing it.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class ActionButtonListItemContentView : ContentView
    {
        public ActionButtonListItemContentView()
        {
            // Loads the XAML-defined children; without this call the view renders empty.
            InitializeComponent();
        }
    }
}
