/*
 * Code-behind for a Xamarin.Forms view whose XAML is compiled at build time and loaded on
 * construction.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Navigation.Browser.AddViewRules
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonalTrainerView
    {
        public PersonalTrainerView()
        {
            // Builds the elements declared in the XAML; without this call the view stays empty.
            this.InitializeComponent();
        }
    }
}
