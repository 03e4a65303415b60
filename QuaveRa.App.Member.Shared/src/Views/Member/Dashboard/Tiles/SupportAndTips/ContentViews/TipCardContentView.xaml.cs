/*
 * Code-behind for a Xamarin.Forms view whose XAML markup is compiled at build time.
 */
using System.ComponentModel;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.SupportAndTips.ContentViews
{
    [DesignTimeVisible(true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TipCardContentView
    {
        public TipCardContentView()
        {
            // Builds the elements declared in the XAML; named elements stay null until this call.
            InitializeComponent();
        }

    }
}
