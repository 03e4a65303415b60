using Android.Content;

namespace QuaveRa.App.Member.Droid.Providers
{
    /// <summary>
    /// Exposes an encrypted and a plain shared preferences store.
    /// </summary>
    public interface ISharedPreferencesProvider
    {
        ISharedPreferences EncryptedSharedPreferences { get; }
        ISharedPreferences SharedPreferences { get; }
    }
}
