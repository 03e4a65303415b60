/*
 * A Xamarin.Forms content view whose layout is defined in its paired XAML markup.
 */
namespace QuaveRa.App.Member.Shared.Views.Sessions.Overview
{
    using QuaveRa.App.Common.Controls;
    using QuaveRa.App.Member.Shared.Views.Sessions.Overview.ContentViews;
    using Xamarin.Forms;

    public partial class SessionsOverviewSubTabView : ContentView
    {
        public SessionsOverviewSubTabView()
        {
            // Builds the XAML-declared children, so named elements are null until this call.
            InitializeComponent();
        }
    }
}
