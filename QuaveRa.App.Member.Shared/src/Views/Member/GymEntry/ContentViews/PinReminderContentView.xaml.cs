/*
 * Xamarin.Forms content view with no behaviour of its own; its layout is built from XAML at
 * construction.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.GymEntry.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class PinReminderContentView : ContentView
    {
        public PinReminderContentView()
        {
            // Creates the elements declared in the paired XAML, so it must run before any of them
            // are used.
            InitializeComponent();
        }
    }
}
