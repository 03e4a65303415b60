/*
 * Builds the WhatsApp website launch target from configuration on every read of Config and hands
 * it to a web launch service through the base class.
 */
using System;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Common.Contracts.Config;
using QuaveRa.App.Common.Contracts.Enums;

namespace QuaveRa.App.Member.Shared.Services.Launch.ThirdParty
{
  public class WhatsAppWebService : ThirdPartyLaunchServiceBase
  {
    private readonly IAppConfiguration _configuration;
    /// <summary>
    /// Unlike the app variant, a null or relative website URL makes every read of Config throw, so
    /// IsInstalled and LaunchAsync fail too.
    /// </summary>
    public override ThirdPartyLaunchConfig Config => new ThirdPartyLaunchConfig
    {
      TargetUri = new Uri(_configuration.SocialMedia.WhatsApp.WebsiteUrl),
      ThirdParty = WellKnownThirdParty.WhatsAppWebsite
    };

    public WhatsAppWebService(IWebLaunchService launchService, IAppConfiguration configuration) : base(launchService)
    {
      _configuration = configuration;
    }
  }
}
