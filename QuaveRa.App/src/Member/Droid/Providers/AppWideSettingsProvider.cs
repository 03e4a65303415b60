/*
 * Keeps app-wide settings (the selected group brand, the out-of-date app version and its flag) in
 * the plain shared preferences, each stored under its property name. Reads return null or false
 * when a value is unset. Writes put the value and apply it through one editor, which is created on
 * first write and then reused. The constructor stores a default brand when none is saved yet.
 */
using Android.Content;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Providers.AppWideSettings;
using System;

namespace QuaveRa.App.Member.Droid.Providers
{
    public class AppWideSettingsProvider : IAppWideSettingsProvider, IUserSelectedGroupBrandProvider
    {
        private readonly ISharedPreferences _sharedPreferences;
        private readonly Lazy<ISharedPreferencesEditor> _sharedPreferencesEditor;

        public AppWideSettingsProvider(ISharedPreferencesProvider sharedPreferencesProvider)
        {
            _sharedPreferences = sharedPreferencesProvider.SharedPreferences;
            // Lazy, so no editor exists until the first write; that one instance serves every
            // later write.
            _sharedPreferencesEditor = new Lazy<ISharedPreferencesEditor>(() => _sharedPreferences.Edit());

            // Runs on every construction but writes only when nothing is stored, so a brand
            // already chosen survives restarts.
            if(UserSelectedGroupBrand is null)
                UserSelectedGroupBrand = "pguk";
        }

        /// <summary>
        /// Fixed value; it is not read from preferences.
        /// </summary>
        public string BuildConfiguration => "Release";
        
        public string UserSelectedGroupBrand
        {
            get => GetStringValue(nameof(UserSelectedGroupBrand));
            // The key is the property name, for example "UserSelectedGroupBrand", so renaming a
            // property would leave its stored value under the old key.
            set => SetStringValue(nameof(UserSelectedGroupBrand), value);
        }
        
        public string OutOfDateAppVersion
        {
            get => GetStringValue(nameof(OutOfDateAppVersion));
            set => SetStringValue(nameof(OutOfDateAppVersion), value);
        }

        public bool IsAppVersionOutOfDate
        {
            get => GetBoolValue(nameof(IsAppVersionOutOfDate));
            set => SetBoolValue(nameof(IsAppVersionOutOfDate), value);
        }

        private void SetStringValue(string key, string value)
        {
            _sharedPreferencesEditor.Value.PutString(key, value);
            // Apply updates the in-memory preferences at once and writes to disk in the
            // background, so the next get sees the new value.
            _sharedPreferencesEditor.Value.Apply();
        }

        private string GetStringValue(string key)
        {
            return _sharedPreferences.GetString(key, null);
        }

        private void SetBoolValue(string key, bool value)
        {
            _sharedPreferencesEditor.Value.PutBoolean(key, value);
            _sharedPreferencesEditor.Value.Apply();
        }

        private bool GetBoolValue(string key)
        {
            return _sharedPreferences.GetBoolean(key, false);
        }
    }
}
