/*
 * Code-behind for a Xamarin.Forms view whose layout is compiled from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Welcome.Login.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginView : ContentView
    {
        /// <summary>
        /// Without InitializeComponent, the XAML-defined content is never built.
        /// </summary>
        public LoginView() => InitializeComponent();
    }
}
