/*
 * Decides whether a new-style cache envelope has expired by comparing the date provider's current
 * zoned time with the envelope's ExpiresOn.
 */
using QuaveRa.App.Member.Shared.Cache.New.Models;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Providers.Dates;

namespace QuaveRa.App.Member.Shared.Cache.New
{
    public static class CacheEnvelopeExtensions
    {
        public static bool HasExpired<T>(this ICacheEnvelope<T> envelope, INodaDateProvider nodaDateProvider) => 
            nodaDateProvider.ZonedNow.AfterOrAtTheSameTimeAs(envelope.ExpiresOn);
    }
}
