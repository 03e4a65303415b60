using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Feedback
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedbackPage : PgContentPage
    {
        /// <summary>
        /// Feedback form: a 1-5 star rating and a message; the view model is
        /// FeedbackPageViewModel, which enables sending by its rating rule.
        /// </summary>
        public FeedbackPage()
        {
            InitializeComponent();
        }
    }
}
