/*
 * Provides a test page whose view model opens the personal trainer list page modally for a fixed
 * gym id. The view model parses the id string to an int and passes it as a Prism navigation
 * parameter, while back navigation uses the default handler.
 */
using System;
using System.Windows.Input;

using QuaveRa.App.Member.Shared.Views.ContentViews;
using QuaveRa.App.Member.Shared.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.PersonalTraining.TestPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonalTrainerListTestPage : PgContentPage
    {
        public PersonalTrainerListTestPage()
        {
            InitializeComponent();
        }
    }

    internal class PersonalTrainerListTestPageViewModel : ViewModelBase
    {
        public ICommand LoadListPageCommand { get; set; }

        /// <summary>
        /// Kept as a string and parsed in LoadListPage, so a non-numeric value would make the
        /// command do nothing.
        /// </summary>
        public string InputGymId => "81";

        public PersonalTrainerListTestPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            LoadListPageCommand = HandledByPrismAsync(LoadListPage);

            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // The hardware back button reuses the same command object as BackCommand, so both
            // behave identically.
            OnHardwareBackButton = BackCommand;
        }

        private async Task LoadListPage()
        {
            // When parsing fails, no navigation happens and the task completes without error.
            if (int.TryParse(InputGymId, out int gymId))
            {
                await OnNavigateModalRequest("PersonalTrainerListPage",
                    new Prism.Navigation.NavigationParameters
                    {
                        { "PersonalTrainerGymId", gymId }
                    });
            }
        }
    }
}
