/*
 * Code-behind page whose constructor only builds its XAML-declared user interface.
 */
namespace QuaveRa.App.Member.Shared.Views.Onboarding.Survey
{
    public partial class OnboardingSurveyPage
    {
        public OnboardingSurveyPage()
        {
            InitializeComponent();
        }
    }
}
