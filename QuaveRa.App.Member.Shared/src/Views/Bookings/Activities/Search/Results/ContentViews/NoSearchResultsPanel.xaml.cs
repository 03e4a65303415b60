/*
 * A content view that turns its button's click into an OnShowFilterRequest event, leaving the
 * response to whoever subscribes.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Search.Results.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class NoSearchResultsPanel : ContentView
    {
        public event EventHandler OnShowFilterRequest;

        public NoSearchResultsPanel()
        {
            InitializeComponent();
        }

        private void ShowFilterButton_OnClicked(object sender, EventArgs e)
        {
            // The panel is the sender; with no subscriber attached, the click does nothing.
            OnShowFilterRequest?.Invoke(this, EventArgs.Empty);
        }
    }
}
