/*
 * Code-behind for a Xamarin.Forms view marked visible to designers, whose layout is declared in
 * its paired XAML file.
 */
using System.ComponentModel;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.Views.Sessions.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Sessions.Overview.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class SessionHistoryOverviewView
    {
        public SessionHistoryOverviewView()
        {
            // Builds the elements declared in XAML, so named elements stay null until this call
            // returns.
            InitializeComponent();
        }
    }
}
