/*
 * A developer diagnostics view model for tampering with stored authentication tokens, forcing a
 * token refresh, clearing local caches and toggling a simulated server-maintenance mode. On
 * initialization it loads the auth and refresh tokens from token storage into bindable properties.
 * Most commands change those properties and then write the new values back to storage, so later
 * reads from storage return the changed tokens. The commands are built with the base class's
 * HandledByPrismAsync and HandledByPrism. The maintenance toggle flips a flag on the maintenance
 * helper and then recomputes the button label from that flag.
 */
using IAuthTokenStorageService = QuaveRa.App.Member.Shared.Services.Authentication.IAuthTokenStorageService;
using IViewModelBaseServices = QuaveRa.App.Member.Shared.Views.IViewModelBaseServices;
using QuaveRa.App.Member.Contracts.Services;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.ServerMaintenance;
using QuaveRa.App.Member.Shared.Models.Authentication;
using QuaveRa.App.Member.Shared.PopupDialog.Models;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.Views;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace QuaveRa.App.Member.Shared.Developer.Diagnostics
{
    public class AuthenticationTestPageViewModel : ViewModelBase
    {
        private readonly IAuthenticationService _authenticationService;
        private readonly IAuthTokenStorageService _authTokenStorageService;
        private readonly ILocalCacheManager _localCacheManager;
        private readonly IMemoryCacheAssistant _memoryCacheAssistant;
        private readonly IServerMaintenanceHelper _serverMaintenanceHelper;

        /// <summary>
        /// Button labels that name the action the next toggle will perform: "Activate" appears
        /// while the helper is not simulating, and "Deactivate" while it is.
        /// </summary>
        private const string ActivateServerMaintenanceMode = "Activate Server Maintenance Mode Simulation";
        private const string DeactivateServerMaintenanceMode = "Deactivate Server Maintenance Mode Simulation";

        private string _authToken;
        private string _refreshToken;
        /// <summary>
        /// The constructor recomputes this value from the helper's flag, so the label is correct
        /// even if the flag is already set when the page opens.
        /// </summary>
        private string _serverMaintenanceModeText = ActivateServerMaintenanceMode;

        public string AuthToken
        {
            get => _authToken;
            set
            {
                // An ordinal comparison means PropertyChanged is raised only for a real change,
                // and never for a repeated value or for null replaced by null.
                if (string.Equals(_authToken, value, StringComparison.Ordinal))
                {
                    return;
                }

                _authToken = value;
                OnPropertyChanged(nameof(AuthToken));
            }
        }

        public string RefreshToken
        {
            get => _refreshToken;
            set
            {
                if (string.Equals(_refreshToken, value, StringComparison.Ordinal))
                {
                    return;
                }

                _refreshToken = value;
                OnPropertyChanged(nameof(RefreshToken));
            }
        }

        public string ServerMaintenanceModeText
        {
            get => _serverMaintenanceModeText;
            set
            {
                if (string.Equals(_serverMaintenanceModeText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _serverMaintenanceModeText = value;
                OnPropertyChanged(nameof(ServerMaintenanceModeText));
            }
        }

        public ICommand InvalidateAuthTokenCommand { get; }

        public ICommand InvalidateRefreshTokenCommand { get; }

        public ICommand ClearRefreshTokenCommand { get; }

        public ICommand RefreshTokensCommand { get; }

        public ICommand ClearLocalCacheCommand { get; }

        public ICommand ToggleServerMaintenanceModeCommand { get; }

        public AuthenticationTestPageViewModel(
            IViewModelBaseServices baseViewModelServices,
            IAuthenticationService authenticationService,
            IAuthTokenStorageService authTokenStorageService,
            ILocalCacheManager localCacheManager,
            IMemoryCacheAssistant memoryCacheAssistant,
            IServerMaintenanceHelper serverMaintenanceHelper)
            : base(baseViewModelServices)
        {
            _authenticationService = authenticationService;
            _authTokenStorageService = authTokenStorageService;
            _localCacheManager = localCacheManager;
            _memoryCacheAssistant = memoryCacheAssistant;
            _serverMaintenanceHelper = serverMaintenanceHelper;

            InvalidateAuthTokenCommand = HandledByPrismAsync(InvalidateAuthTokenAsync);
            InvalidateRefreshTokenCommand = HandledByPrismAsync(InvalidateRefreshTokenAsync);
            ClearRefreshTokenCommand = HandledByPrismAsync(ClearRefreshTokenAsync);
            RefreshTokensCommand = HandledByPrismAsync(RefreshTokensAsync);
            ClearLocalCacheCommand = HandledByPrismAsync(ClearLocalCacheAsync);
            // BackCommand is not declared in this class; it is assigned here to the base class's
            // default back navigation.
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            ToggleServerMaintenanceModeCommand = HandledByPrism(SimulateServerMaintenance);

            // This must run after _serverMaintenanceHelper is assigned, because it reads the
            // helper's flag.
            ConfigureServerMaintenanceModeText();
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            // Either value may be null or empty when nothing is stored; the invalidate commands
            // then show an alert and change nothing.
            AuthToken = await _authTokenStorageService.GetAuthTokenAsync();
            RefreshToken = await _authTokenStorageService.GetRefreshTokenAsync();
        }

        private async Task InvalidateAuthTokenAsync()
        {
            if (await IsTokenValid(AuthToken))
            {
                // The property is updated first, so the value written to storage is the same
                // corrupted value that the UI shows.
                AuthToken = InvalidateToken(AuthToken);

                await _authTokenStorageService.SetAuthTokenAsync(AuthToken);
                await PopupDialogService.AlertAsync("Alert", "AuthToken invalidated.", icon: DialogIcons.Tick);
            }
        }

        private async Task InvalidateRefreshTokenAsync()
        {
            if (await IsTokenValid(RefreshToken))
            {
                RefreshToken = InvalidateToken(RefreshToken);

                await _authTokenStorageService.SetRefreshTokenAsync(RefreshToken);
                await PopupDialogService.AlertAsync("Alert", "RefreshToken invalidated.", icon: DialogIcons.Tick);
            }
        }

        private string InvalidateToken(string token)
        {
            // Overwrites the first five characters with zeros and appends "Invalid", so "abcdefgh"
            // becomes "00000fghInvalid". The token must have at least five characters, because
            // Substring(5) throws on shorter input.
            return $"00000{token.Substring(5)}Invalid";
        }

        private async Task<bool> IsTokenValid(string token)
        {
            // This checks only for presence, not format or expiry; it returns false after showing
            // the alert, so callers need no message of their own.
            if (string.IsNullOrEmpty(token))
            {
                await PopupDialogService.AlertAsync("No token available", "Please get a valid token which can then be invalidated", icon: DialogIcons.Tick);
                return false;
            }

            return true;
        }

        private async Task ClearRefreshTokenAsync()
        {
            await _authTokenStorageService.ClearRefreshTokenAsync();
            // The property is reloaded from storage rather than set to null, so it shows whatever
            // storage returns after the clear.
            RefreshToken = await _authTokenStorageService.GetRefreshTokenAsync();
        }

        private async Task RefreshTokensAsync()
        {
            // The request sends the current property value, which may have been invalidated or
            // cleared by the other commands, so a failed server refresh can be exercised.
            AuthenticationResponse response = await _authenticationService.RefreshAsync(RefreshToken);

            if (response.IsSuccessful)
            {
                // On success both properties are replaced and then saved, the auth token first; on
                // failure the stored tokens stay as they were.
                AuthToken = response.AuthToken;
                RefreshToken = response.RefreshToken;

                await _authTokenStorageService.SetAuthTokenAsync(AuthToken);
                await _authTokenStorageService.SetRefreshTokenAsync(RefreshToken);
            }
            else
            {
                await PopupDialogService.AlertAsync("Refresh", "Refresh failed.", icon: DialogIcons.Tick);
            }
        }

        private async Task ClearLocalCacheAsync()
        {
            // Both invalidation calls start before the combined task is awaited, and the
            // confirmation alert appears only after that task completes.
            await FireAndForgetStatusHelper.WhenAll(
                _localCacheManager.InvalidateAllAsync(),
                _memoryCacheAssistant.InvalidateAsync());

            await PopupDialogService.AlertAsync("Local Cache", "Cache cleared.", icon: DialogIcons.Tick);
        }

        private void SimulateServerMaintenance()
        {
            // The flag is kept on the helper, not in this view model, so this line reads it and
            // writes back its negation.
            _serverMaintenanceHelper.IsSimulatingMaintenanceMode = !_serverMaintenanceHelper.IsSimulatingMaintenanceMode;

            ConfigureServerMaintenanceModeText();
        }

        private void ConfigureServerMaintenanceModeText()
        {
            ServerMaintenanceModeText = _serverMaintenanceHelper.IsSimulatingMaintenanceMode
                ? DeactivateServerMaintenanceMode
                : ActivateServerMaintenanceMode;
        }
    }
}
