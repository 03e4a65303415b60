/*
 * Builds the Twitter app launch target from configuration once, at construction; the base class
 * sends it to the app launch service for install checks and launches.
 */
using System;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Common.Contracts.Config;
using QuaveRa.App.Common.Contracts.Enums;

namespace QuaveRa.App.Member.Shared.Services.Launch.ThirdParty
{
  public class TwitterAppService : ThirdPartyLaunchServiceBase
  {
    public TwitterAppService(IAppLaunchService launchService, IAppConfiguration configuration) : base(launchService)
    {
      // Config is fixed after this; a null or non-absolute app URL makes new Uri throw and
      // construction fail.
      Config = new ThirdPartyLaunchConfig
      {
        AndroidPackageName = configuration.SocialMedia.Twitter.AndroidPackageName,
        TargetUri = new Uri(configuration.SocialMedia.Twitter.AppUrl),
        ThirdParty = WellKnownThirdParty.TwitterApp
      };
    }
  }
}
