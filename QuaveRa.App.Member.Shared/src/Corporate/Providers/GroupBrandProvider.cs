/*
 * Turns the persisted brand selection into the active Group, defaulting to PGUK when the stored
 * value is null, empty or whitespace.
 */
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Providers.AppWideSettings;
using System;

namespace QuaveRa.App.Member.Shared.Corporate.Providers
{
    public class GroupBrandProvider : IGroupBrandProvider
    {
        private readonly IAppWideSettingsProvider _appWideSettingsProvider;

        public GroupBrandProvider(IAppWideSettingsProvider appWideSettingsProvider)
        {
            _appWideSettingsProvider = appWideSettingsProvider;
        }

        public Group GetActiveGroupBrand()
        {
            var brandConfig = _appWideSettingsProvider.UserSelectedGroupBrand;

            if(string.IsNullOrWhiteSpace(brandConfig))
            {
                // we default to this
                return Group.CreatePGUK();
            }
            else
            {
                // Lowercased because Group.Create matches the lowercase constants exactly, so a
                // stored "PGSA" still resolves. An unrecognised value still throws
                // BrandUndefinedException to the caller.
                return Group.Create(brandConfig.ToLower());
            }
        }
    }
}
