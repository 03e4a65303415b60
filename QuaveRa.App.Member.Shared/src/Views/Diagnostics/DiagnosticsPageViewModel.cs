/*
 * Shows which environment and customer API base URL the app is configured for, and fetches the
 * API's version and name through the cached diagnostics client. The fetch runs once when the page
 * initializes and again on RefreshCommand. IsBusy is set around each fetch, which keeps the
 * refresh command disabled while a fetch is running.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;

namespace QuaveRa.App.Member.Shared.Views.Diagnostics
{
    /// <summary>
    /// Developer page: the environment and customer API the app talks to, and the version the API
    /// reports (cached for a day; Refresh asks again).
    /// </summary>
    public class DiagnosticsPageViewModel : ViewModelBase
    {
        private readonly ICachedDiagnosticsClient _diagnosticsClient;
        private string _apiVersion;
        private string _apiName;

        public DiagnosticsPageViewModel(
            ICachedDiagnosticsClient diagnosticsClient,
            IAppConfiguration appConfiguration,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _diagnosticsClient = diagnosticsClient;
            Environment = appConfiguration.Environment;
            CustomerApiBaseUrl = appConfiguration.CustomerApiBaseUrl;

            // ObservesProperty makes Prism re-check CanExecute whenever IsBusy changes, so Refresh
            // cannot run while IsBusy is true.
            RefreshCommand = HandledByPrismAsync(LoadApiVersionAsync, () => !IsBusy).ObservesProperty(() => IsBusy);
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // The hardware back button runs the same command as Close, so both leave the page the
            // same way.
            OnHardwareBackButton = CloseCommand;
        }

        public string Environment { get; }

        public string CustomerApiBaseUrl { get; }

        public string ApiVersion
        {
            get => _apiVersion;
            private set
            {
                // Ordinal comparison raises PropertyChanged only when the text really changes;
                // null to null counts as unchanged.
                if (string.Equals(_apiVersion, value, StringComparison.Ordinal)) return;
                _apiVersion = value;
                OnPropertyChanged(nameof(ApiVersion));
            }
        }

        public string ApiName
        {
            get => _apiName;
            private set
            {
                if (string.Equals(_apiName, value, StringComparison.Ordinal)) return;
                _apiName = value;
                OnPropertyChanged(nameof(ApiName));
            }
        }

        public ICommand RefreshCommand { get; }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);
            // The first fetch starts only after base initialization has finished.
            await LoadApiVersionAsync();
        }

        /// <summary>
        /// A null response sets both ApiVersion and ApiName to null. An exception from the client
        /// reaches the caller only after the finally block resets IsBusy; without that block the
        /// refresh command would stay disabled.
        /// </summary>
        private async Task LoadApiVersionAsync()
        {
            IsBusy = true;
            try
            {
                var version = await _diagnosticsClient.GetApiVersionAsync();
                ApiVersion = version?.Version;
                ApiName = version?.ApiNameId;
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
