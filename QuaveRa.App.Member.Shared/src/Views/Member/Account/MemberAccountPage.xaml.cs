/*
 * Xamarin.Forms page whose content is defined entirely in its XAML.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Account
{
    public partial class MemberAccountPage : ContentPage
    {
        /// <summary>
        /// Loads the XAML-declared controls at construction.
        /// </summary>
        public MemberAccountPage() => InitializeComponent();
    }
}
