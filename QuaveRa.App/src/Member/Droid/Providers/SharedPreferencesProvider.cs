/*
 * Opens two preference files once, at construction. One is encrypted with AndroidX Security, using
 * AES-256-SIV for keys and AES-256-GCM for values under a keystore master key; the other is a
 * plain private file.
 */
using Android.Content;
using AndroidX.Security.Crypto;

namespace QuaveRa.App.Member.Droid.Providers
{
    public class SharedPreferencesProvider : ISharedPreferencesProvider
    {
        private const string EncryptedPreferencesFile = "com.quavera.preferences1";
        private const string SharedPreferencesFile = "com.quavera.preferences0";

        public ISharedPreferences EncryptedSharedPreferences { get; }
        public ISharedPreferences SharedPreferences { get; }

        public SharedPreferencesProvider(Context context)
        {
            // Returns the existing master key alias or creates it, so the same key opens the
            // encrypted file on every launch.
            var masterKeys = MasterKeys.GetOrCreate(MasterKeys.Aes256GcmSpec);

            EncryptedSharedPreferences = AndroidX.Security.Crypto.EncryptedSharedPreferences.Create(EncryptedPreferencesFile, masterKeys, context, AndroidX.Security.Crypto.EncryptedSharedPreferences.PrefKeyEncryptionScheme.Aes256Siv, AndroidX.Security.Crypto.EncryptedSharedPreferences.PrefValueEncryptionScheme.Aes256Gcm);
            // Private mode limits the file to this app.
            SharedPreferences = context.GetSharedPreferences(SharedPreferencesFile, FileCreationMode.Private);
        }
    }
}
