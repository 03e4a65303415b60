/*
 * Xamarin.Forms content view with no logic of its own; its layout comes entirely from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Sessions.ContentViews
{
    public partial class MonthAndYearHeaderView : ContentView
    {
        public MonthAndYearHeaderView() : base()
        {
            InitializeComponent();
        }
    }
}
