using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Feedback
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedbackCategoryPage : PgContentPage
    {
        /// <summary>
        /// Feedback topics and the social media chat buttons; the view model is
        /// FeedbackCategoryPageViewModel.
        /// </summary>
        public FeedbackCategoryPage()
        {
            InitializeComponent();
        }
    }
}
