// Stand-in for ConfigCat's client: no service can be reached, so the flags are the JSON object that the app keeps in the
// options' cache under the SDK key ({"flagKey": value, ...}); a flag that isn't there, or doesn't fit the type asked for,
// gives the caller's default with IsDefaultValue true.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ConfigCat.Client
{
    public sealed class ConfigCatClient : IConfigCatClient
    {
        private static readonly Dictionary<string, ConfigCatClient> Clients = new Dictionary<string, ConfigCatClient>();

        private readonly string _sdkKey;
        private readonly IConfigCatCache _cache;

        private ConfigCatClient(string sdkKey, ConfigCatClientOptions options)
        {
            _sdkKey = sdkKey;
            _cache = options.ConfigCache;
        }

        /// <summary>One client per SDK key: the options are applied only when the key's client is first made.</summary>
        public static IConfigCatClient Get(string sdkKey, Action<ConfigCatClientOptions> configurationAction = null)
        {
            if (string.IsNullOrEmpty(sdkKey))
            {
                throw new ArgumentException("An SDK key is required.", nameof(sdkKey));
            }

            lock (Clients)
            {
                if (!Clients.TryGetValue(sdkKey, out var client))
                {
                    var options = new ConfigCatClientOptions();
                    configurationAction?.Invoke(options);
                    client = new ConfigCatClient(sdkKey, options);
                    Clients.Add(sdkKey, client);
                }

                return client;
            }
        }

        public async Task<EvaluationDetails<T>> GetValueDetailsAsync<T>(string key, T defaultValue, User user = null)
        {
            var details = new EvaluationDetails<T> { Value = defaultValue, IsDefaultValue = true };
            try
            {
                var flags = await ReadFlagsAsync().ConfigureAwait(false);
                if (flags == null)
                {
                    details.ErrorMessage = "Config JSON is not present. Returning the default value.";
                }
                else if (!flags.TryGetValue(key, out var token) || token.Type == JTokenType.Null)
                {
                    details.ErrorMessage = $"Setting '{key}' is not in the config. Returning the default value.";
                }
                else
                {
                    details.Value = token.ToObject<T>();
                    details.IsDefaultValue = false;
                }
            }
            catch (Exception ex) when (ex is JsonException || ex is FormatException || ex is InvalidCastException || ex is ArgumentException)
            {
                details.Value = defaultValue;
                details.ErrorMessage = $"Setting '{key}' could not be read as {typeof(T).Name}: {ex.Message}";
                details.ErrorException = ex;
            }

            return details;
        }

        /// <summary>There is no service to fetch from: the flags are whatever the cache holds when they are read.</summary>
        public Task ForceRefreshAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>A cache that holds no flags, or no readable JSON, gives an empty dictionary.</summary>
        public async Task<IDictionary<string, object>> GetAllValuesAsync(User user = null)
        {
            JObject flags;
            try
            {
                flags = await ReadFlagsAsync().ConfigureAwait(false);
            }
            catch (JsonException)
            {
                flags = null;
            }

            return flags == null
                ? new Dictionary<string, object>()
                : flags.Properties().ToDictionary(p => p.Name, p => p.Value is JValue value ? value.Value : (object)p.Value.ToString(Formatting.None));
        }

        private async Task<JObject> ReadFlagsAsync()
        {
            if (_cache == null)
            {
                return null;
            }

            var json = await _cache.GetAsync(_sdkKey).ConfigureAwait(false);
            return string.IsNullOrWhiteSpace(json) ? null : JObject.Parse(json);
        }
    }
}
