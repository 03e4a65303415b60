/*
 * Code-behind for a Xamarin.Forms content view whose layout is declared in XAML; it only loads
 * that markup.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.GymMembership.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class GymMembershipFooterContentView : ContentView
    {
        public GymMembershipFooterContentView()
        {
            // Loads the XAML layout; named elements from the markup stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
