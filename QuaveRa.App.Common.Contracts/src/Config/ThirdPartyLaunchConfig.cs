using System;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Common.Contracts.Enums;

namespace QuaveRa.App.Common.Contracts.Config
{
  /// <summary>
  /// Describes one external destination: the app package to check on Android, the URI to open and
  /// which third party it is.
  /// </summary>
  public class ThirdPartyLaunchConfig
  {
    /// <summary>
    /// The package name of the apps package on the Android platform;
    /// <see href="https://developer.android.com/studio/build/application-id"/>
    /// </summary>
    public string AndroidPackageName { get; set; }

    public Uri TargetUri { get; set; }

    public WellKnownThirdParty ThirdParty { get; set; }
  }
}
