/*
 * Builds a Base64 SHA-256 key that identifies a user-event streak from the event name, the
 * optional event properties and the last session's local date. GetStreakHashKey gathers these into
 * one dictionary, and ComputeHashKey joins them after a fixed prefix before hashing. The same
 * inputs in the same order therefore give the same key.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using NodaTime;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Common.Contracts.DataTransfer;

namespace QuaveRa.App.Member.Shared.Helpers.Tracking
{
    public class UserEventHashKeyHelper : IUserEventHashKeyHelper
    {
        private const string StreakCacheKeyPrefix = "UserEventStreak";

        public string GetStreakHashKey(string eventName, LocalDate lastSessionLocalDate, UserEventProperties userEventProperties = null)
        {
            if (string.IsNullOrWhiteSpace(eventName))
            {
                throw new ArgumentNullException("eventName cannot be null or whitespace");
            }

            var dictionary = new Dictionary<string, string>
            {
                { "eventName", eventName }
            };

            if (userEventProperties != null)
            {
                foreach (var property in userEventProperties)
                {
                    // A property keyed "eventName" throws here. One keyed "lastSessionLocalDate"
                    // makes the Add below throw.
                    dictionary.Add(property.Key, property.Value);
                }
            }

            dictionary.Add("lastSessionLocalDate", $"{lastSessionLocalDate}");

            return ComputeHashKey(StreakCacheKeyPrefix, dictionary);
        }

        private string ComputeHashKey(string prefix, Dictionary<string, string> properties)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(prefix + "_");
            foreach (var property in properties)
            {
                // Each KeyValuePair appends as "[key, value]", e.g. "UserEventStreak_[eventName,
                // x]…". The hashed text therefore depends on the order in which the dictionary
                // enumerates its entries.
                stringBuilder.Append(property);
            }

            using (var sha256 = SHA256.Create())
            {
                var buffer = sha256.ComputeHash(Encoding.UTF8.GetBytes(stringBuilder.ToString()));
                return Convert.ToBase64String(buffer);
            }
        }
    }
}
