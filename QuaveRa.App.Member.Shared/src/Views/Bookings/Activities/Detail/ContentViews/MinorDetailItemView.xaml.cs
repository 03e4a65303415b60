/*
 * Code-behind for a compiled XAML detail row that registers its title and detail labels with
 * BaseDetailItem.
 */
using System.ComponentModel;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(true)]
    public partial class MinorDetailItemView : BaseDetailItem
    {
        public MinorDetailItemView()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates TitleLabel and DetailLabel; the last
            // two slots are passed null.
            SetLabelControls(TitleLabel, DetailLabel, null, null);
        }
    }
}
