/*
 * Code-behind for a Xamarin.Forms page whose layout is defined in the XAML file named by the
 * attribute.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail
{
    [XamlFilePath( "Views/Bookings/Activities/Detail/ActivityDetailsPage.xaml" )]
    public partial class ActivityDetailsPage : PgContentPage
    {
        /// <summary>
        /// InitializeComponent, generated from that XAML, builds the page's controls.
        /// </summary>
        public ActivityDetailsPage() => InitializeComponent();
    }
}
