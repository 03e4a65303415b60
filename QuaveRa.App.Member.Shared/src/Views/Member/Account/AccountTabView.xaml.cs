/*
 * A Xamarin.Forms content view whose layout is defined in XAML.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Account
{
    public partial class AccountTabView : ContentView
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the paired XAML markup.
        /// </summary>
        public AccountTabView() => InitializeComponent();
    }
}
