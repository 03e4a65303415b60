/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Training
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrainingTabPage : ContentPage
    {
        /// <summary>
        /// Loads the page's XAML content, which must happen before any named element is used.
        /// </summary>
        public TrainingTabPage() => InitializeComponent();
    }
}
