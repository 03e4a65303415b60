/*
 * Builds the Facebook website launch target once from configuration for a web launch service;
 * unlike the app variant, it sets no Android package name.
 */
using System;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Common.Contracts.Config;
using QuaveRa.App.Common.Contracts.Enums;

namespace QuaveRa.App.Member.Shared.Services.Launch.ThirdParty
{
  public class FacebookWebService : ThirdPartyLaunchServiceBase
  {
    public FacebookWebService(IWebLaunchService launchService, IAppConfiguration configuration) : base(launchService)
    {
      // A null or relative website URL makes new Uri throw here.
      Config = new ThirdPartyLaunchConfig
      {
        TargetUri = new Uri(configuration.SocialMedia.Facebook.WebsiteUrl),
        ThirdParty = WellKnownThirdParty.FacebookWebsite
      };
    }
  }
}
