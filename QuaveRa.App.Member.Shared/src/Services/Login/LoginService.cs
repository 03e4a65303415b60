/*
 * Checks connectivity, authenticates with email and password, and on success stores the auth and
 * refresh tokens before refreshing dynamic config and feature switches and tracking a login event.
 * On failure it maps the response reason to a message from the passed text provider and shows it
 * in an error dialog. The returned bool mirrors whether authentication succeeded. The offline path
 * returns false without calling the authentication service.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Contracts.Services;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Authentication;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Services.Configuration;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Text;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.App.Member.Shared.Helpers.Tracking;
using IAuthTokenStorageService = QuaveRa.App.Member.Shared.Services.Authentication.IAuthTokenStorageService;

namespace QuaveRa.App.Member.Shared.Services.Login
{
  public class LoginService : ILoginService
  {
    private readonly IAuthenticationService _authenticationService;
    private readonly IAuthTokenStorageService _authTokenStorageService;
    private readonly IConnectionService _connectionService;
    private readonly ITrackingAppCenterService _trackingAppCenterService;
    private readonly IPopupDialogService _popupDialogService;
    private readonly IUserEventService _userEventService;
    private readonly IFeatureSwitchProvider _featureSwitchProvider;
    private readonly IUserEventPropertiesHelper _userEventPropertiesHelper;
    private readonly IDynamicConfigService _dynamicConfigService;

    public LoginService(IAuthenticationService authenticationService,
      IAuthTokenStorageService authTokenStorageService, IConnectionService connectionService,
      ITrackingAppCenterService trackingAppCenterService,
      IPopupDialogService popupDialogService, IUserEventService userEventService,
      IFeatureSwitchProvider featureSwitchProvider, IUserEventPropertiesHelper userEventPropertiesHelper,
      IDynamicConfigService configService)
    {
      _authenticationService = authenticationService;
      _authTokenStorageService = authTokenStorageService;
      _connectionService = connectionService;
      _trackingAppCenterService = trackingAppCenterService;
      _popupDialogService = popupDialogService;
      _userEventService = userEventService;
      _featureSwitchProvider = featureSwitchProvider;
      _userEventPropertiesHelper = userEventPropertiesHelper;
      _dynamicConfigService = configService;
    }

    public async Task<bool> LoginRequestAsync(string emailAddress, string password, ILoginServiceText loginServiceText)
    {
      // Checked before any network call, so offline users get the dialog and false without an
      // authentication attempt.
      if (!_connectionService.InternetAccessAvailable())
      {
        await _popupDialogService.ErrorAsync(loginServiceText.NoConnectivityDialogMessage,
          loginServiceText.DialogTitle);
        return false;
      }

      AuthenticationResponse response = await _authenticationService.AuthenticateAsync(emailAddress, password);

      if (response.IsSuccessful)
      {
        // Tokens are stored before the dynamic config refresh and feature switch population that
        // follow. Exceptions from any of these steps propagate to the caller, since nothing here
        // catches them.
        await _authTokenStorageService.SetAuthTokenAsync(response.AuthToken);
        await _authTokenStorageService.SetRefreshTokenAsync(response.RefreshToken);
        await _dynamicConfigService.RefreshAsync();
        await _featureSwitchProvider.PopulateDynamicFeatureSwitchesAsync();
        _trackingAppCenterService.TrackCustomEvent($"{TrackingCategory.Login}");
      }
      else
      {
        // Stays null for any reason not listed below, and the error dialog is then shown with a
        // null message.
        string message = null;

        switch (response.Reason)
        {
          case AuthenticationResponseReason.NoConnectivity:
            message = loginServiceText.AuthenticationServiceText.NoConnectivityMessage;
            break;

          // Maintenance mode reuses the no-connectivity message; there is no separate text for it
          // here.
          case AuthenticationResponseReason.MaintenanceMode:
            message = loginServiceText.AuthenticationServiceText.NoConnectivityMessage;
            break;

          case AuthenticationResponseReason.WrongCredentials:
            // The wording depends on the login feature switch: with EnablePassword true the
            // password message is shown, otherwise the PIN message.
            message = _featureSwitchProvider.Login.EnablePassword
              ? loginServiceText.AuthenticationServiceText.WrongCredentialsPasswordMessage
              : loginServiceText.AuthenticationServiceText.WrongCredentialsPinMessage;
            break;
        }

        await _popupDialogService.ErrorAsync(message, loginServiceText.DialogTitle);
      }

      // On the failure path, the error dialog call has already completed before false is returned.
      return response.IsSuccessful;
    }
  }
}
