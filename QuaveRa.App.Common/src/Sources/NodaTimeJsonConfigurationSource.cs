/*
 * A configuration source that resolves its file provider and builder defaults first, then returns
 * a NodaTimeJsonConfigurationProvider, so its file is parsed by that provider instead of the stock
 * JSON one.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.Json;
using QuaveRa.App.Common.Providers;

namespace QuaveRa.App.Common.Sources
{
    public class NodaTimeJsonConfigurationSource: JsonConfigurationSource
    {
        public override IConfigurationProvider Build(IConfigurationBuilder builder)
        {
            this.ResolveFileProvider();
            this.EnsureDefaults(builder);
            return new NodaTimeJsonConfigurationProvider(this);
        }
    }
}
