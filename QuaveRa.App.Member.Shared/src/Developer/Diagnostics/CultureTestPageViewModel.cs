/*
 * Backs a diagnostics page that shows the app's preferred supported culture and the current thread
 * culture, and lets the user ask two separate diagnostic clients for an Accept-Language header
 * value. Each client has its own command, busy flag and result property. Each command gets a
 * can-execute predicate that reads its busy flag. Each request method clears its old result, sets
 * the flag, awaits the client and clears the flag in a finally block.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.Api.Gateway.V1.Clients;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Developer.Diagnostics
{
    public class CultureTestPageViewModel : ViewModelBase
    {
        /// <summary>
        /// The two clients are same-named interfaces from different namespaces, so the second is
        /// written fully qualified.
        /// </summary>
        private readonly IDiagnosticClient _capiDiagnosticClient;
        private readonly Training.Api.Gateway.Clients.IDiagnosticClient _tapiDiagnosticClient;

        private string preferredCulture;
        private string currentCulture;
        private string cultureIdentifiedByCapi;
        private string cultureIdentifiedByTapi;
        private bool isCapiRequestActive;
        private bool isTapiRequestActive;

        public string PreferredCulture
        {
            get => preferredCulture;
            set
            {
                // Ordinal comparison means only an exact change raises a notification: "en-US" to
                // "en-us" notifies, while null to null does not.
                if (string.Equals(preferredCulture, value, StringComparison.Ordinal)) return;

                preferredCulture = value;
                OnPropertyChanged(nameof(PreferredCulture));
            }
        }

        public string CurrentCulture
        {
            get => currentCulture;
            set
            {
                if (string.Equals(currentCulture, value, StringComparison.Ordinal)) return;

                currentCulture = value;
                OnPropertyChanged(nameof(CurrentCulture));
            }
        }

        public string CultureIdentifiedByCapi
        {
            get => cultureIdentifiedByCapi;
            set
            {
                if (string.Equals(cultureIdentifiedByCapi, value, StringComparison.Ordinal)) return;

                cultureIdentifiedByCapi = value;
                OnPropertyChanged(nameof(CultureIdentifiedByCapi));
            }
        }

        public string CultureIdentifiedByTapi
        {
            get => cultureIdentifiedByTapi;
            set
            {
                if (string.Equals(cultureIdentifiedByTapi, value, StringComparison.Ordinal)) return;

                cultureIdentifiedByTapi = value;
                OnPropertyChanged(nameof(CultureIdentifiedByTapi));
            }
        }

        public ICommand CapiCommand { get; }

        public ICommand TapiCommand { get; }


        public bool IsCapiRequestActive
        {
            get => isCapiRequestActive;
            set
            {
                // Notifies only on a real change, so the bound UI and any can-execute checks react
                // just to flips.
                if (isCapiRequestActive == value) return;
                isCapiRequestActive = value;
                OnPropertyChanged(nameof(IsCapiRequestActive));
            }
        }

        public bool IsTapiRequestActive
        {
            get => isTapiRequestActive;
            set
            {
                if (isTapiRequestActive == value) return;
                isTapiRequestActive = value;
                OnPropertyChanged(nameof(IsTapiRequestActive));
            }
        }


        /// <summary>
        /// Both culture values are read once here and never refreshed while the page is open.
        /// </summary>
        public CultureTestPageViewModel(
            IViewModelBaseServices baseViewModelServices,
            ICultureService cultureService,
            IDiagnosticClient capiDiagnosticClient,
            Training.Api.Gateway.Clients.IDiagnosticClient tapiDiagnosticClient) : base(baseViewModelServices)
        {
            _capiDiagnosticClient = capiDiagnosticClient;
            _tapiDiagnosticClient = tapiDiagnosticClient;

            PreferredCulture = cultureService.GetPreferredSupportedCulture();
            // CultureInfo.ToString returns the culture name, for example "en-US", or an empty
            // string for the invariant culture.
            CurrentCulture = CultureInfo.CurrentCulture.ToString();

            // Each predicate returns false while its own request is pending, so the two requests
            // are gated independently.
            CapiCommand = HandledByPrismAsync(GetAcceptLanguageFromCapiRequestAsync, () => !IsCapiRequestActive);
            TapiCommand = HandledByPrismAsync(GetAcceptLanguageFromTapiRequestAsync, () => !IsTapiRequestActive);
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
        }

        private async Task GetAcceptLanguageFromCapiRequestAsync()
        {
            // Clearing first stops an earlier result from showing while the new request is in
            // flight.
            CultureIdentifiedByCapi = null;
            IsCapiRequestActive = true;
            try
            {
                CultureIdentifiedByCapi = await _capiDiagnosticClient.GetAcceptLanguageHeaderAsync();
            }
            finally
            {
                // Running in finally keeps the flag from staying true if the client throws;
                // otherwise the predicate would keep returning false.
                IsCapiRequestActive = false;
            }
        }

        /// <summary>
        /// Same steps as the other request method, but with the second client, flag and result.
        /// </summary>
        private async Task GetAcceptLanguageFromTapiRequestAsync()
        {
            CultureIdentifiedByTapi = null;
            IsTapiRequestActive = true;
            try
            {
                CultureIdentifiedByTapi = await _tapiDiagnosticClient.GetAcceptLanguageHeaderAsync();
            }
            finally
            {
                IsTapiRequestActive = false;
            }
        }
    }
}
