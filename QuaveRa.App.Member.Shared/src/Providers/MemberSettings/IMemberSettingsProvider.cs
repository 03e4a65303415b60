/*
 * Reads and updates the member's MemberSettings: GetSettingAsync takes an expression selecting one
 * value, and both UpdateSettingsAsync overloads take actions that mutate a MemberSettings instance
 * and return the resulting settings.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Providers.MemberSettings
{
    public interface IMemberSettingsProvider
    {
        Task<global::QuaveRa.App.Member.Shared.Providers.MemberSettings.MemberSettings> GetSettingsAsync();
        Task<T> GetSettingAsync<T>(Expression<Func<global::QuaveRa.App.Member.Shared.Providers.MemberSettings.MemberSettings, T>> selector);
        Task<global::QuaveRa.App.Member.Shared.Providers.MemberSettings.MemberSettings> UpdateSettingsAsync(
            Action<global::QuaveRa.App.Member.Shared.Providers.MemberSettings.MemberSettings> updateAction);
        /// <summary>
        /// Takes a sequence of actions, so several changes can be passed in one call.
        /// </summary>
        Task<global::QuaveRa.App.Member.Shared.Providers.MemberSettings.MemberSettings> UpdateSettingsAsync(
            IEnumerable<Action<global::QuaveRa.App.Member.Shared.Providers.MemberSettings.MemberSettings>> updateActions);
    }
}
