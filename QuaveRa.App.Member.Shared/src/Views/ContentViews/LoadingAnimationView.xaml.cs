/*
 * Code-behind for a content view whose visuals come entirely from its compiled XAML markup.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    [DesignTimeVisible(true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingAnimationView : ContentView
    {
        public LoadingAnimationView()
        {
            // Builds the XAML-declared children; without this call the view would render empty.
            InitializeComponent();
        }
    }
}
