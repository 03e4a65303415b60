/*
 * Builds the WhatsApp app launch target from configuration afresh each time Config is read, not
 * once at construction, and routes it through an app launch service via the base class.
 */
using System;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Common.Contracts.Config;
using QuaveRa.App.Common.Contracts.Enums;

namespace QuaveRa.App.Member.Shared.Services.Launch.ThirdParty
{
  public class WhatsAppAppService : ThirdPartyLaunchServiceBase
  {
    private readonly IAppConfiguration _configuration;
    /// <summary>
    /// A null or empty app URL gives a null TargetUri rather than a UriFormatException or
    /// ArgumentNullException.
    /// </summary>
    public override ThirdPartyLaunchConfig Config => new ThirdPartyLaunchConfig
    {
      AndroidPackageName = _configuration.SocialMedia.WhatsApp.AndroidPackageName,
      TargetUri = string.IsNullOrEmpty(_configuration.SocialMedia.WhatsApp.AppUrl) ? null : new Uri(_configuration.SocialMedia.WhatsApp.AppUrl),
      ThirdParty = WellKnownThirdParty.WhatsAppApp
    };

    public WhatsAppAppService(IAppLaunchService launchService, IAppConfiguration configuration) : base(launchService)
    {
      _configuration = configuration;
    }
  }
}
