/*
 * Code-behind for a XAML content view, compiled at build time and shown in designer tooling.
 */
using System.ComponentModel;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    [DesignTimeVisible(true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextListItemContentView
    {
        public TextListItemContentView()
        {
            // Builds the XAML-declared elements; they must exist before the view is used.
            InitializeComponent();
        }
    }
}
