/*
 * Adds a JSON configuration file through a NodaTimeJsonConfigurationSource, copying the file
 * provider, path and the optional and reload flags onto it, and returns the builder so calls can
 * be chained.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using QuaveRa.App.Common.Sources;

namespace QuaveRa.App.Common.Configs.Extensions
{
    public static class NodaTimeJsonConfigurationExtensions
    {
        public static IConfigurationBuilder AddNodaTimeJsonFile(this IConfigurationBuilder builder, IFileProvider provider, string path, bool optional = false, bool reloadOnChange = false)
        {
            // With the default arguments, both Optional and ReloadOnChange are false.
            return builder.Add(new NodaTimeJsonConfigurationSource
            {
                FileProvider = provider,
                Path = path,
                Optional = optional,
                ReloadOnChange = reloadOnChange,
            });
        }
    }
}
