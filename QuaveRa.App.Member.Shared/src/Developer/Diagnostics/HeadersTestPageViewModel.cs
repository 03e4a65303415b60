/*
 * Backs a diagnostics page that asks the diagnostic client for headers and shows the
 * accept-language and brand values it returns. Running CapiCommand clears the shown culture, marks
 * a request active, awaits GetHeadersAsync and copies both values into properties that notify only
 * on real changes.
 */
#nullable enable

using System;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.Api.Contracts.V1;
using QuaveRa.Api.Gateway.V1.Clients;
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Developer.Diagnostics;

public class HeadersTestPageViewModel : ViewModelBase
{
    private readonly IDiagnosticClient _capiDiagnosticClient;
    private string? _cultureIdentifiedByCapi;
    private string? _brandIdentifiedByCapi;
    private bool _isCapiRequestActive;

    public string? CultureIdentifiedByCapi
    {
        get => _cultureIdentifiedByCapi;
        set
        {
            // An ordinal comparison treats two nulls as equal, so assigning null again raises no
            // notification.
            if (StringComparer.Ordinal.Equals(_cultureIdentifiedByCapi, value)) return;
            _cultureIdentifiedByCapi = value;
            OnPropertyChanged(PropertyNames.CultureIdentifiedByCapi);
        }
    }

    public string? BrandIdentifiedByCapi
    {
        get => _brandIdentifiedByCapi;
        set
        {
            if (StringComparer.Ordinal.Equals(_brandIdentifiedByCapi, value)) return;
            _brandIdentifiedByCapi = value;
            OnPropertyChanged(PropertyNames.BrandIdentifiedByCapi);
        }
    }

    public ICommand CapiCommand { get; }

    public bool IsCapiRequestActive
    {
        get => _isCapiRequestActive;
        set
        {
            if (_isCapiRequestActive == value) return;
            _isCapiRequestActive = value;
            OnPropertyChanged(PropertyNames.IsCapiRequestActive);
        }
    }

    public HeadersTestPageViewModel(IViewModelBaseServices baseViewModelServices, IDiagnosticClient capiDiagnosticClient)
        : base(baseViewModelServices)
    {
        _capiDiagnosticClient = capiDiagnosticClient;

        // The condition given with the handler is false while IsCapiRequestActive is true.
        CapiCommand = HandledByPrismAsync(GetAcceptLanguageFromCapiRequestAsync, () => !IsCapiRequestActive);

        CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
    }

    private async Task GetAcceptLanguageFromCapiRequestAsync()
    {
        // Clearing the culture first keeps an old value from showing while the new request runs.
        CultureIdentifiedByCapi = null;
        IsCapiRequestActive = true;

        try
        {
            DiagnosticHeaderData headers = await _capiDiagnosticClient.GetHeadersAsync();

            CultureIdentifiedByCapi = headers.AcceptLanguages;
            BrandIdentifiedByCapi = headers.BrandNames;
        }
        finally
        {
            // The flag is reset in finally so it drops even when GetHeadersAsync throws; otherwise
            // the command's condition would stay false.
            IsCapiRequestActive = false;
        }
    }
}
