// Stand-in for what the Android device holds for the app: its preference files, its network state, and a record of what the app asked of it.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using QuaveRa.App.Member.Shared.Services.PushNotifications;
using QuaveRa.Host.Platform;

namespace QuaveRa.Host.Droid
{
    public static class HostDevice
    {
        private static readonly List<string> Requests = new List<string>();

        /// <summary>Whether the device has a network connection; on unless a test turns it off.</summary>
        public static bool IsOnline { get; set; } = true;

        /// <summary>The user's answer to the push permission, kept by the system: not known until asked.</summary>
        public static PushNotificationEnabledState PushPermission { get; set; } = PushNotificationEnabledState.NotKnown;

        /// <summary>
        /// A test's own answer to the next dialogs: given the dialog's kind and its texts, it returns the
        /// user's choice (see HostDialogService), or null to let the user dismiss the dialog.
        /// </summary>
        public static Func<HostDialog, object> DialogAnswer { get; set; }

        /// <summary>What the app asked the device for (share sheets, browsers, dialogs, toasts, …), oldest first.</summary>
        public static IReadOnlyList<string> Asked
        {
            get
            {
                lock (Requests)
                {
                    return Requests.ToArray();
                }
            }
        }

        internal static void Record(string request)
        {
            lock (Requests)
            {
                Requests.Add(request);
            }
        }

        /// <summary>Forgets what was asked and restores the defaults; for a host that starts the app again.</summary>
        public static void Reset()
        {
            lock (Requests)
            {
                Requests.Clear();
            }

            IsOnline = true;
            PushPermission = PushNotificationEnabledState.NotKnown;
            DialogAnswer = null;
        }
    }

    /// <summary>One preferences file of the app's data folder: string and flag values by key, written on each change.</summary>
    public sealed class HostPreferences
    {
        private readonly object _sync = new object();
        private readonly string _path;
        private readonly Dictionary<string, string> _values;

        public HostPreferences(string name)
        {
            _path = Path.Combine(HostPlatform.DataFolder, "shared_prefs", name + ".json");
            _values = File.Exists(_path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(_path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }

        public string GetString(string key)
        {
            lock (_sync)
            {
                return _values.TryGetValue(key, out var value) ? value : null;
            }
        }

        public bool GetBoolean(string key) => bool.TryParse(GetString(key), out var value) && value;

        /// <summary>A null value removes the key.</summary>
        public void PutString(string key, string value)
        {
            lock (_sync)
            {
                if (value == null)
                {
                    _values.Remove(key);
                }
                else
                {
                    _values[key] = value;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(_path));
                File.WriteAllText(_path, JsonConvert.SerializeObject(_values));
            }
        }

        public void PutBoolean(string key, bool value) => PutString(key, value.ToString());
    }
}
