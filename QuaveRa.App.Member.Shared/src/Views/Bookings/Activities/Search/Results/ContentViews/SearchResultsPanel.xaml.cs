/*
 * A Xamarin.Forms content view whose layout comes entirely from its paired XAML; the constructor
 * loads that markup and adds no behaviour of its own.
 */
using System.ComponentModel;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Common.Effects;
using QuaveRa.App.Member.Shared.Behaviors;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Views.Bookings.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Search.Results.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(true)]
    public partial class SearchResultsPanel : ContentView
    {
        public SearchResultsPanel()
        {
            // Builds the view tree declared in the XAML, so it must run before any named child
            // element is used.
            InitializeComponent();
        }
    }
}
