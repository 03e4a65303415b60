using Microsoft.Extensions.Configuration;
using QuaveRa.App.Common.Configs;

namespace QuaveRa.App.Member.Shared.Configs.Builders
{
    /// <summary>
    /// Combines configuration sources into one result; earlier sources in the listed order win.
    /// </summary>
    public interface IAppConfigurationBuilder
    {
        /// <summary>
        /// Builds a configuration with sources in order of priority:
        /// 1. Environment variables
        /// 2. Database 
        /// 3. Embedded json appsettings - may be replaced with custom ConfigurationBuilder
        /// </summary>
        /// <returns>IAppConfiguration contsins all the settings</returns>
        IAppConfiguration Build();
    }
}
