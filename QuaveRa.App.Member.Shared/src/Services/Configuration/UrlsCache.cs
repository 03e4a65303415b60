/*
 * Keeps the most recently loaded URL set in memory as a plain settable property.
 */
using Akavache;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.AppModels.Urls;
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Member.Shared.Services.Configuration
{
    public class UrlsCache : IUrlsCache
    {
        public Urls Urls { get; set; }
    }
}
