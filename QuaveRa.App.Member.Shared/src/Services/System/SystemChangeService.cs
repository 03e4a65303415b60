/*
 * Checks whether the app version or culture has changed since the settings were last saved and, if
 * so, clears the caches and stores the new values. Callers set the target culture and version
 * through the chained Culture and Version methods, then await UpdateAsync. UpdateAsync reads the
 * persisted settings and reports a changed version to the member client. It then awaits
 * invalidation of the local and in-memory caches together and writes the current version and
 * culture name back, so the next run compares against them.
 */
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Services.Caching;
using System.Globalization;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.FireAndForget;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Services.System
{
    public class SystemChangeService : ISystemChangeService
    {
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly ICachedMemberClient _memberClient;
        private readonly ILocalCacheManager _localCacheManager;
        private readonly IMemoryCacheAssistant _memoryCacheAssistant;
        private readonly IFireAndForgetStatusHelper _fireAndForgetStatusHelper;

        /// <summary>
        /// Set by Version and read by UpdateAsync, so Version must be called before UpdateAsync.
        /// </summary>
        private string _version;

        /// <summary>
        /// Set by Culture; UpdateAsync reads its Name both to compare and to save.
        /// </summary>
        private CultureInfo _cultureInfo;

        public SystemChangeService(
            IMemberSettingsProvider memberSettingsProvider,
            ICachedMemberClient memberClient,
            ILocalCacheManager localCacheManager,
            IMemoryCacheAssistant memoryCacheAssistant,
            IFireAndForgetStatusHelper fireAndForgetStatusHelper)
        {
            _memberSettingsProvider = memberSettingsProvider;
            _memberClient = memberClient;
            _localCacheManager = localCacheManager;
            _memoryCacheAssistant = memoryCacheAssistant;
            _fireAndForgetStatusHelper = fireAndForgetStatusHelper;
        }

        public ISystemChangeService Culture(CultureInfo culture)
        {
            _cultureInfo = culture;

            return this;
        }

        public ISystemChangeService Version(string version)
        {
            _version = version;

            return this;
        }

        public async Task<bool> UpdateAsync()
        {
            var settings = await _memberSettingsProvider.GetSettingsAsync();

            bool updateRequired = false;
            // Any difference counts, including a stored version of null, and it both reports the
            // version and forces the refresh.
            if (settings.LastAppVersion != _version)
            {
                await _memberClient.ReportAppVersionAsync(_version);
                updateRequired = true;
            }

            // A stored culture of null never forces a refresh by itself; only a real switch
            // counts, for example a stored "en-GB" against a current "fr-FR".
            if (settings.LastCulture != null && settings.LastCulture != _cultureInfo?.Name)
            {
                updateRequired = true;
            }

            if (updateRequired)
            {
                await _fireAndForgetStatusHelper.WhenAll(
                    _localCacheManager.InvalidateAllAsync(),
                    _memoryCacheAssistant.InvalidateAsync());

                // Settings are written only after invalidation has been awaited, so an exception
                // there leaves the old values in place and the next call tries again.
                await _memberSettingsProvider.UpdateSettingsAsync(s =>
                {
                    s.LastAppVersion = _version;
                    s.LastCulture = _cultureInfo.Name;
                });
            }

            // True tells the caller that the caches were cleared.
            return updateRequired;
        }
    }
}
