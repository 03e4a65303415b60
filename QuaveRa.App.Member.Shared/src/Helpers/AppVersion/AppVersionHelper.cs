using System.Text.RegularExpressions;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Helpers.AppVersion
{
    /// <summary>
    /// You can set the android version from azure using the following parameters
    /// -p:AndroidVersionCode="4.0.0." -p:AndroidManifestVersionCode="$(Build.BuildId)"
    /// The android code will look as follows before the build is run 4.0.0.$(Build.BuildId)
    /// This is interpreted as the build Number.
    /// The IOS version is calculated by on the server by a PowerShell script
    /// This task take the version name and splits it into three parts for
    ///	Info.plist, CFBundleShortVersionString and CFBundleVersion
    /// The first two components are taken for the version string and the last component
    /// for build number. The version string and build number should strictly be
    /// numeric. Whenever possible, azure variables should be assigned to the most data specific variables.
    /// </summary>
    public class AppVersionHelper : IAppVersionHelper
    {
        /// <summary>
        /// Leading version numbers at or above this value are taken to contain an appended build
        /// number rather than a plain version.
        /// </summary>
        private const int AzurePipelineDeployVersionMin = 200;

        public string GetVersionNumber(string versionNumber, string versionName)
        {
            Match result = global::System.Text.RegularExpressions.Regex.Match(versionNumber, @"^(\d+)");

            if (result.Success)
            {
                versionNumber = result.Groups[1].Value;

                if (int.TryParse(versionNumber, out int version))
                {
                    // This is a hack to account for the fact that android version is a number
                    // It combines the values entered in the version file with the build Number.
                    // To work around this, we use a regex to take the build number from versionName.
                    if (version >= AzurePipelineDeployVersionMin)
                    {
                        var resultName = global::System.Text.RegularExpressions.Regex.Match(versionName, @"^(\d+)\.(\d+)\.(\d+)");

                        if (resultName.Success)
                        {
                            // Example: versionNumber "250", versionName "4.1.37" gives "37". A
                            // name not starting with three numeric parts leaves the leading
                            // digits.
                            versionNumber = resultName.Groups[3].Value;
                        }
                    }
                }
            }

            // Returns the input unchanged when it does not start with a digit.
            return versionNumber;
        }
    }
}
