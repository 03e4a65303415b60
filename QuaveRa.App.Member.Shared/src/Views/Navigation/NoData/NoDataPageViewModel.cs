/*
 * View model for a page shown when data is unavailable. During initialization it asks the injected
 * connection service whether internet access exists and copies one of two reason texts into
 * ReasonMessage. PageTitle and ReasonMessage raise change notification only on a real change.
 * RetryCommand is created once in the constructor from base-class helpers.
 */
namespace QuaveRa.App.Member.Shared.Views.Navigation.NoData
{
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Common.Attributes;
    using Prism.Navigation;
    using QuaveRa.Api.Contracts.Interfaces;
    using ViewModels;

    [ResourceClass(Category = "NoDataPageText")]
    public class NoDataPageViewModel : ViewModelBase
    {
        private readonly IConnectionService _connectionService;
        private string _pageTitle;
        private string _reasonMessage;

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                // Equal strings return early, so setting the same title twice raises no second
                // notification.
                if (_pageTitle == value)
                {
                    return;
                }

                _pageTitle = value;
                OnPropertyChanged();
            }
        }

        public string ReasonMessage
        {
            get => _reasonMessage;
            set
            {
                if (_reasonMessage == value)
                {
                    return;
                }

                _reasonMessage = value;
                OnPropertyChanged();
            }
        }

        public ICommand RetryCommand { get; }

        /// <summary>
        /// This field and the next are the only sources for ReasonMessage, and this class assigns
        /// them nothing beyond null.
        /// </summary>
        [ResourceString]
        private readonly string _reasonMaintenance = null;

        [ResourceString]
        private readonly string _reasonNoInternet = null;

        public NoDataPageViewModel(IConnectionService connectionService, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _connectionService = connectionService;

            // Built once, so bindings keep one command instance for the page's lifetime.
            RetryCommand = HandledByPrismAsync(DefaultCloseAsync);
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);
            // Base initialization completes first; reachable internet selects the maintenance
            // text, no internet selects the no-internet text.
            ReasonMessage = _connectionService.InternetAccessAvailable()
                ? _reasonMaintenance
                : _reasonNoInternet;
        }
    }
}
