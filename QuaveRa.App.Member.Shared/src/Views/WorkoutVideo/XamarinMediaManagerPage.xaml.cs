/*
 * Builds the page from its compiled XAML and disposes the audio player element each time the page
 * disappears, before the base disappearing logic runs.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.WorkoutVideo
{
    /// <summary>
    /// Audio player on video page
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class XamarinMediaManagerPage
    {
        #region Constructors

        public XamarinMediaManagerPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        protected override void OnDisappearing()
        {
            // The null-conditional call skips disposal when the element is null.
            BaseFlowAudioPlayer?.Dispose();

            base.OnDisappearing();
        }

        #endregion
    }
}
