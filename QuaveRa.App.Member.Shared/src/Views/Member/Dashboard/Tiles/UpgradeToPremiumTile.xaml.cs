/*
 * A Xamarin.Forms content view with no logic of its own; its layout comes from its paired XAML
 * markup.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    public partial class UpgradeToPremiumTile : ContentView
    {
        public UpgradeToPremiumTile()
        {
            // Loads the XAML-defined children, so they exist only after this call.
            InitializeComponent();
        }
    }
}
