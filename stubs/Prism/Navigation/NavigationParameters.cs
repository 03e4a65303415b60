// Stand-in for Prism's navigation parameters: an ordered key/value list whose values are read back with type conversion.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Prism.Common;

namespace Prism.Common
{
    public interface IParameters : IEnumerable<KeyValuePair<string, object>>
    {
        /// <summary>Adds the pair; a key already present is kept too, and reads return its first value.</summary>
        void Add(string key, object value);

        bool ContainsKey(string key);

        /// <summary>The first value under the key, or null when the key is absent.</summary>
        object this[string key] { get; }

        /// <summary>The first value under the key converted to T, or default(T) when the key is absent.</summary>
        T GetValue<T>(string key);

        /// <summary>False when the key is absent or its value can't be converted to T.</summary>
        bool TryGetValue<T>(string key, out T value);
    }
}

namespace Prism.Navigation
{
    public enum NavigationMode
    {
        New,
        Back
    }

    public interface INavigationParameters : IParameters
    {
    }

    public class NavigationParameters : INavigationParameters
    {
        private readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        public NavigationParameters()
        {
        }

        internal NavigationMode Mode { get; set; } = NavigationMode.New;

        public object this[string key] => _entries.FirstOrDefault(e => e.Key == key).Value;

        public void Add(string key, object value) => _entries.Add(new KeyValuePair<string, object>(key, value));

        public bool ContainsKey(string key) => _entries.Any(e => e.Key == key);

        public T GetValue<T>(string key)
        {
            if (!ContainsKey(key))
            {
                return default;
            }

            if (TryConvert(this[key], out T value))
            {
                return value;
            }

            throw new InvalidCastException($"Navigation parameter '{key}' can't be read as {typeof(T).Name}.");
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            if (ContainsKey(key) && TryConvert(this[key], out value))
            {
                return true;
            }

            value = default;
            return false;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Query-string values arrive as strings; they are read back as enums, numbers or booleans.</summary>
        internal static bool TryConvert<T>(object raw, out T value)
        {
            value = default;
            if (raw is T typed)
            {
                value = typed;
                return true;
            }

            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (raw == null)
            {
                return !typeof(T).IsValueType || Nullable.GetUnderlyingType(typeof(T)) != null;
            }

            try
            {
                object converted;
                if (target.IsEnum)
                {
                    converted = raw is string text ? Enum.Parse(target, text, true) : Enum.ToObject(target, raw);
                }
                else if (target == typeof(string))
                {
                    converted = Convert.ToString(raw, CultureInfo.InvariantCulture);
                }
                else if (raw is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                {
                    converted = Convert.ChangeType(raw, target, CultureInfo.InvariantCulture);
                }
                else
                {
                    return false;
                }

                value = (T)converted;
                return true;
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
            {
                return false;
            }
        }

        /// <summary>Reads "a=1&amp;b=x" into pairs, decoding escaped characters.</summary>
        internal static IEnumerable<KeyValuePair<string, object>> ParseQuery(string query)
        {
            foreach (var pair in (query ?? string.Empty).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var at = pair.IndexOf('=');
                var key = at < 0 ? pair : pair.Substring(0, at);
                var text = at < 0 ? string.Empty : pair.Substring(at + 1);
                yield return new KeyValuePair<string, object>(Uri.UnescapeDataString(key), Uri.UnescapeDataString(text.Replace('+', ' ')));
            }
        }
    }

    public static class INavigationParametersExtensions
    {
        /// <summary>Back when the page is shown again because the page above it was closed; New otherwise.</summary>
        public static NavigationMode GetNavigationMode(this INavigationParameters parameters)
            => (parameters as NavigationParameters)?.Mode ?? NavigationMode.New;
    }
}
