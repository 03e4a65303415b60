using System.Text.RegularExpressions;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Common.Helpers
{
    public class AppVersionHelper : IAppVersionHelper
    {
        /// <summary>
        /// The build number from which Azure DevOps Pipelines are being used to deploy each build.
        /// </summary>
        const int AzurePipelineDeployVersionMin = 200;

        public string GetVersionNumber(string versionNumber, string versionName)
        {
            // Only the leading digits count, so "205 (beta)" yields "205"; with no leading digit
            // the input is returned unchanged.
            var match = Regex.Match(versionNumber, @"^(\d+)");
            if (match.Success)
            {
                versionNumber = match.Groups[1].Value;

                // if Number is parseable and Name contains major, minor, build then use build as versionNumber. Version numbering for devOps pipeline builds starts at Major.Minor.200
                if (int.TryParse(versionNumber, out var versionNumberInt))
                {
                    // Below 200 the leading number is itself the build; from 200 on, the third
                    // part of the name is used instead, e.g. number "245", name "3.1.245" gives
                    // "245".
                    if (versionNumberInt >= AzurePipelineDeployVersionMin)
                    {
                        var versionName_match = Regex.Match(versionName, @"^(\d+)\.(\d+)\.(\d+)");
                        if (versionName_match.Success)
                        {
                            // m.Groups[i]; <--- i=1 is major, i=2 is minor, i=3 is build
                            versionNumber = versionName_match.Groups[3].Value;
                        }
                    }
                }
            }

            return versionNumber;
        }
    }
}
