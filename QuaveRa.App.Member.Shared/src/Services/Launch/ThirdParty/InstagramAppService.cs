/*
 * Builds the Instagram app launch target from configuration once, at construction; the base class
 * passes it to the app launch service for install checks and launches.
 */
using System;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Common.Contracts.Config;
using QuaveRa.App.Common.Contracts.Enums;

namespace QuaveRa.App.Member.Shared.Services.Launch.ThirdParty
{
  public class InstagramAppService : ThirdPartyLaunchServiceBase
  {
    public InstagramAppService(IAppLaunchService launchService, IAppConfiguration configuration) : base(launchService)
    {
      // Config is fixed after this; a null or non-absolute app URL makes new Uri throw and the
      // constructor fail.
      Config = new ThirdPartyLaunchConfig
      {
        AndroidPackageName = configuration.SocialMedia.Instagram.AndroidPackageName,
        TargetUri = new Uri(configuration.SocialMedia.Instagram.AppUrl),
        ThirdParty = WellKnownThirdParty.InstagramApp
      };
    }
  }
}
