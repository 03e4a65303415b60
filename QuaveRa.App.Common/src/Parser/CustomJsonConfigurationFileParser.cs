/*
 * Flattens a JSON object read from a stream into a dictionary of configuration strings. Keys are
 * sorted and compared ignoring case. Parse reads the whole text, then VisitJObject, VisitToken and
 * VisitArray recurse into each other, and each level adds a property name or array index plus a
 * colon to the key. For example, {"a":{"b":[1,2]}} yields "a:b:0" = "1" and "a:b:1" = "2".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QuaveRa.App.Common.Parser
{
    public static class CustomJsonConfigurationFileParser
    {
        public static IDictionary<string, string> Parse(Stream input, JsonSerializerSettings settings)
        {
            // Because comparison is OrdinalIgnoreCase, keys differing only in case share one
            // entry, and the later write wins.
            var data = new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            var reader = new StreamReader(input);
            var jsonString = reader.ReadToEnd();
            // Empty or whitespace-only input gives an empty dictionary instead of a parse error.
            // Other input must have a JSON object at its root.
            if (string.IsNullOrWhiteSpace(jsonString))
            {
                return data;
            }

            var jObject = JObject.Parse(jsonString);
            VisitJObject(data, jObject, settings);
            return data;
        }

        private static void VisitJObject(IDictionary<string, string> data, JObject jObject, JsonSerializerSettings settings, string prefix = "")
        {
            foreach (var property in jObject.Properties())
            {
                VisitToken(data, property.Value, settings, prefix + property.Name + ":");
            }
        }

        private static void VisitToken(IDictionary<string, string> data, JToken token, JsonSerializerSettings settings, string prefix)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    VisitJObject(data, token.Value<JObject>(), settings, prefix);
                    break;

                case JTokenType.Array:
                    VisitArray(data, token.Value<JArray>(), settings, prefix);
                    break;

                default:
                    var value = token.Value<JValue>();
                    // TrimEnd drops the separator the caller appended, so "a:b:" is stored as
                    // "a:b". A JSON null is stored as an empty string. Empty objects and arrays
                    // add no key at all.
                    data[prefix.TrimEnd(':')] = value.ToString(CultureInfo.InvariantCulture);
                    break;
            }
        }

        private static void VisitArray(IDictionary<string, string> data, JArray array, JsonSerializerSettings settings, string prefix)
        {
            for (int index = 0; index < array.Count; index++)
            {
                // The index becomes a key segment, so the third element of "list" lands under
                // "list:2".
                VisitToken(data, array[index], settings, $"{prefix}{index}:");
            }
        }
    }
}
