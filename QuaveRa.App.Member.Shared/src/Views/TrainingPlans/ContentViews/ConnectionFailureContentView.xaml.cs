/*
 * Code-behind for a Xamarin.Forms view whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConnectionFailureContentView : ContentView
    {
        public ConnectionFailureContentView()
        {
            // Builds the XAML-declared children, so named elements can be used only after this
            // call.
            InitializeComponent();
        }
    }
}
