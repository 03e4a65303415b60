/*
 * Pairs a dashboard tile view, which only loads its compiled XAML, with a view model whose tap
 * handler requests navigation to the training tab page with the workouts tab id passed as a
 * parameter.
 */
namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.IndividualWorkouts
{
    using System.Threading.Tasks;
    using MarkupExtensions;
    using Prism.Navigation;
    using QuaveRa.App.Member.Automation.Providers;
    using QuaveRa.App.Member.Shared.Views.Training;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IndividualWorkoutsTile : ContentView
    {
        public IndividualWorkoutsTile()
        {
            InitializeComponent();
        }
    }

    public class IndividualWorkoutsTileViewModel : TileViewModelBase
    {
        #region Constructors

        public IndividualWorkoutsTileViewModel(IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The isDeepLink argument is not read, so every tap takes the same navigation path.
        /// </summary>
        internal override Task TileTappedAsync(object? isDeepLink)
        {
            // The page name and a parameter set holding TrainingTabIdProvider.Workouts under the
            // "Tab" key are handed to the base class's OnNavigateRequest.
            return OnNavigateRequest("TrainingTabPage", new NavigationParameters
            {
                {
                    "Tab", TrainingTabIdProvider.Workouts
                }
            });
        }

        #endregion
    }
}
