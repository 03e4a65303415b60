/*
 * Loads this detail item's layout from XAML, then passes its four named labels to the base class
 * in a fixed order.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class MainDetailItemView : BaseDetailItem
    {
        public MainDetailItemView()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the named labels are only created
            // there and would be null before it.
            SetLabelControls(TitleLabel, DetailLabel, SecondaryDetailLabel, TertiaryDetailLabel);
        }
    }
}
