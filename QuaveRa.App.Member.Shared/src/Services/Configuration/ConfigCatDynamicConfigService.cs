/*
 * Evaluates ConfigCat feature flags for the current device and, when signed in, for the member,
 * and reports evaluation outcomes to the tracking service. Initialise obtains the client only when
 * an SDK key is configured. It also creates a user keyed by device id and fills that user's custom
 * attributes: member id, home gym, version, full version and brand. Those attributes go with every
 * flag lookup, so targeting rules can match on them. GetAllValues and RefreshAsync can force a
 * fetch before values are read.
 */
using ConfigCat.Client;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Corporate.Helpers;
using QuaveRa.App.Member.Shared.Corporate.Providers;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Services.Platform;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Configuration
{
    public class ConfigCatDynamicConfigService : IDynamicConfigService
    {
        /// <summary>
        /// Keys of the property dictionaries sent with the error and matched-rule tracking events.
        /// </summary>
        private const string FeatureSwitchKey = "feature_switch_key";
        private const string ErrorMessageKey = "error message";
        private const string DefaultErrorMessage = "No error message provided by ConfigCat";
        private const string FeatureSwitchSdkKey = "feature_switch_sdk_key";
        private const string KeyNotFound = "Config Cat Key Not Found";
        private const string MatchedEvaluationRuleValue = "matched_evaluation_rule_value";
        private const string MatchedEvaluationRuleVariationId = "matched_evaluation_rule_variation_id";
        private const string MatchedEvaluationRuleComparisonAttribute = "matched_evaluation_rule_comparison_attribute";
        private const string MatchedEvaluationRule = "matched_evaluation_rule";

        private readonly IAppConfiguration _appConfiguration;
        private readonly IGroupBrandProvider _groupBrandProvider;
        private readonly ITrackingAppCenterService _trackingAppCenterService;
        private readonly IAppDeviceService _appDeviceService;
        private readonly IConfigCatClientProvider _configCatClientProvider;
        private readonly ITokenValidationService _tokenValidationService;
        /// <summary>
        /// Not injected; it is set only when Initialise gets a non-null argument, and kept across
        /// later calls that pass null.
        /// </summary>
        private ICachedMemberClient _cachedMemberClient;

        /// <summary>
        /// Settable from outside; Initialise creates a device-id user only when none is set, so an
        /// assigned user and its Custom map are kept and updated in place.
        /// </summary>
        public User ConfigCatUser { get; set; }

        /// <summary>
        /// Stays null while no SDK key is configured. GetAllValues and RefreshAsync check for null,
        /// but GetValue dereferences it directly, so GetValue needs a prior Initialise that had a
        /// key.
        /// </summary>
        private IConfigCatClient _configCatClient;

        public ConfigCatDynamicConfigService(IAppDeviceService appDeviceService, IAppConfiguration appConfiguration, IGroupBrandProvider groupBrandProvider, ITrackingAppCenterService trackingAppCenterService, IConfigCatClientProvider configCatClientProvider, ITokenValidationService tokenValidationService)
        {
            _appConfiguration = appConfiguration;
            _groupBrandProvider = groupBrandProvider;
            _trackingAppCenterService = trackingAppCenterService;
            _appDeviceService = appDeviceService;
            _configCatClientProvider = configCatClientProvider;
            _tokenValidationService = tokenValidationService;
        }

        /// <summary>
        /// Can be called repeatedly: a null argument keeps the earlier member client, the existing
        /// user is reused, and its attributes are refreshed. Without an SDK key nothing beyond
        /// storing the member client happens.
        /// </summary>
        public async Task Initialise(ICachedMemberClient cachedMemberClient = null)
        {
            if (cachedMemberClient != null)
            {
                _cachedMemberClient = cachedMemberClient;
            }

            if (!string.IsNullOrWhiteSpace(_appConfiguration.ConfigCatSdkKey))
            {
                _configCatClient = _configCatClientProvider.GetClient();
                if (ConfigCatUser == null)
                {
                    ConfigCatUser = new User(_appDeviceService.GetDeviceId()) { Custom = new Dictionary<string, string>() };
                }
                await UpdateCustomAttributes();
            }
        }

        private async Task UpdateCustomAttributes()
        {
            // Member attributes are written only when there is a member client and a valid auth
            // token; otherwise any id and gym set earlier keep their old values rather than being
            // cleared.
            if (_cachedMemberClient != null && await _tokenValidationService.HasValidAuthTokenAsync())
            {
                var member = await _cachedMemberClient.GetMemberDetailsAsync();
                if (member != null)
                {
                    UpdateAttributeIfNeeded("id", member.Id.ExternalId);
                    UpdateAttributeIfNeeded("gym", member.HomeGym.Id.ToString());
                }
            }

            var version = _appDeviceService.GetAppVersionName();
            var buildNumber = _appDeviceService.GetAppBuildId();
            // E.g. version name 3.2 with build id 145 gives fullVersion 3.2.145.
            var fullVersion = version + "." + buildNumber;

            var activeGroupBrand = _groupBrandProvider.GetActiveGroupBrand();
            var brandIdentifierConfigCat = new GroupBrandHelpers().ConvertGroupBrandIfRequired(activeGroupBrand.Brand.Identifier);
            UpdateAttributeIfNeeded("version", version);
            UpdateAttributeIfNeeded("fullVersion", fullVersion);
            UpdateAttributeIfNeeded("brand", brandIdentifierConfigCat);
        }

        /// <summary>
        /// Null or whitespace values are stored as empty strings, so the key is present after every
        /// call. An existing key is overwritten only when its value differs.
        /// </summary>
        private void UpdateAttributeIfNeeded(string key, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                value = string.Empty;
            }

            var userMap = ConfigCatUser.Custom;
            if (!userMap.ContainsKey(key))
            {
                userMap.Add(key, value);
            }
            else
            {
                if (userMap[key] != value)
                {
                    userMap[key] = value;
                }
            }
        }

        /// <summary>
        /// Gives an empty string both for a missing key and for a stored blank value; requires
        /// ConfigCatUser to be set.
        /// </summary>
        public string GetUserValue(string key)
        {
            var userMap = ConfigCatUser.Custom;
            if (userMap.ContainsKey(key) && !string.IsNullOrWhiteSpace(userMap[key]))
            {
                return userMap[key];
            }

            return string.Empty;
        }

        /// <summary>
        /// Every evaluation that matched a targeting rule is first reported as a custom event. When
        /// the details flag IsDefaultValue, the lookup is also tracked as an error and the caller's
        /// default is returned. Otherwise the evaluated value is returned.
        /// </summary>
        public async Task<bool> GetValue(string key, bool defaultValue)
        {
            var valueDetails = await _configCatClient.GetValueDetailsAsync(key, defaultValue, ConfigCatUser);
            SendMatchedComparisionTracking(valueDetails);

            if (!valueDetails.IsDefaultValue)
            {
                return valueDetails.Value;
            }

            SendErrorTracking(key, valueDetails);

            return defaultValue;
        }

        private void SendErrorTracking(string key, EvaluationDetails<bool> evaluationDetails)
        {
            var data = new Dictionary<string, string>
                    {
                        { FeatureSwitchKey, key },
                        { ErrorMessageKey, evaluationDetails.ErrorMessage ?? DefaultErrorMessage },
                        { FeatureSwitchSdkKey, _appConfiguration?.ConfigCatSdkKey }
                    };

            // ConfigCat's own exception, which may be null, becomes the inner exception so the
            // tracked error keeps its cause next to the error message in the data.
            var exception = new KeyNotFoundException(KeyNotFound, evaluationDetails.ErrorException);
            _trackingAppCenterService.TrackError(exception, data);
        }

        private void SendMatchedComparisionTracking(EvaluationDetails<bool> comparisonData)
        {
            // Nothing is tracked when no targeting rule matched.
            if (comparisonData.MatchedEvaluationRule != null)
            {
                var data = new Dictionary<string, string>
                            {
                                { MatchedEvaluationRuleValue, comparisonData.MatchedEvaluationRule.Value.ToString() },
                                { MatchedEvaluationRuleVariationId, comparisonData.MatchedEvaluationRule.VariationId },
                                { MatchedEvaluationRuleComparisonAttribute, comparisonData.MatchedEvaluationRule.ComparisonAttribute }
                            };

                _trackingAppCenterService.TrackCustomEvent(MatchedEvaluationRule, data);
            }
        }

        /// <summary>
        /// Returns an empty dictionary when no client exists. By default it forces a fetch first,
        /// so the values reflect the latest config rather than only what the cache held.
        /// </summary>
        public async Task<IDictionary<string, object>> GetAllValues(bool forceManualPoll = true)
        {
            if (_configCatClient != null)
            {
                if (forceManualPoll)
                {
                    await _configCatClient.ForceRefreshAsync();
                }

                return (Dictionary<string, object>)await _configCatClient.GetAllValuesAsync(ConfigCatUser);
            }

            return new Dictionary<string, object>();
        }

        /// <summary>
        /// When no client exists yet, it initialises lazily, reusing the stored member client. If
        /// there is still no client, as with an empty SDK key, it returns without fetching.
        /// </summary>
        public async Task RefreshAsync()
        {
            if (_configCatClient == null)
            {
                await Initialise(_cachedMemberClient);
            }

            if (_configCatClient != null)
            {
                await _configCatClient.ForceRefreshAsync();
            }
        }
    }
}
