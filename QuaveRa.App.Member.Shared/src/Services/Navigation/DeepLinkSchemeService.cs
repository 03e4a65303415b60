/*
 * Recognises app deep links whose host is navigate or shortcut and stores them in the
 * push-notification parameter store as a general navigation request. It also builds and recognises
 * shortcut links under the configured deep-link scheme URL.
 */
using QuaveRa.App.Common.Configs;
using System;
using System.Collections.Generic;
using System.IO;
using QuaveRa.App.Member.Shared.Providers.PushNotifications;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Common.Contracts.Providers;

namespace QuaveRa.App.Member.Shared.Services.Navigation
{
    public class DeepLinkSchemeService : IDeepLinkSchemeService
    {
        private const string NavigateHostName = "navigate";
        private const string ShortcutHostName = "shortcut";

        private readonly IPushNotificationCustomParamNamesProvider _namesProvider;
        private readonly IPushNotificationCustomParamsProvider _paramsProvider;
        private readonly IAppConfiguration _appConfiguration;


        public DeepLinkSchemeService(IAppConfiguration appConfiguration,
                                     IPushNotificationCustomParamNamesProvider pushNotificationCustomParamNamesProvider,
                                     IPushNotificationCustomParamsProvider pushNotificationCustomParamsProvider)
        {
            _namesProvider = pushNotificationCustomParamNamesProvider;
            _paramsProvider = pushNotificationCustomParamsProvider;
            _appConfiguration = appConfiguration;
        }
        
        public bool Handle(Uri uri)
        {
            if (uri.Host.Equals(NavigateHostName, StringComparison.InvariantCultureIgnoreCase) ||
                uri.Host.Equals(ShortcutHostName, StringComparison.InvariantCultureIgnoreCase))
            {
                var properties = new Dictionary<string, string>
                {
                    { _namesProvider.HandlerKey, PushNotificationHandlerKeys.General.ToString() },
                    { _namesProvider.DestinationPath, uri.PathAndQuery }
                };
                
                // The flags are set before Save, so they are in place when the saved properties
                // are written.
                _paramsProvider.PushIntercepted = false;
                _paramsProvider.NavigationRequested = true;
                _paramsProvider.Save(properties);
                
                return true;
            }

            return false;
        }

        public string MakeAppShortcutLink(string path)
        {
            // Path.Combine joins the parts with the platform directory separator. If path is
            // rooted, it drops the earlier parts, so pass path without a leading separator.
            return Path.Combine(_appConfiguration.DeepLinkSchemeUrl, ShortcutHostName, path);
        }
        
        public bool IsAppShortcutLink(string path)
        {
            // Checks for the same prefix that MakeAppShortcutLink builds, without the trailing
            // path. This StartsWith is case-sensitive, unlike the host check in Handle.
            return path.StartsWith(Path.Combine(_appConfiguration.DeepLinkSchemeUrl, ShortcutHostName));
        }
    }
}
