/*
 * Keeps the authentication and refresh tokens in encrypted shared preferences, moving them there
 * once from the older persistent cache. The constructor starts the migration on a background task.
 * Every public get, set and clear awaits the same TaskCompletionSource before touching the
 * encrypted store, so no caller reads or writes a token while migration is still running. A
 * boolean in plain shared preferences records that migration has run, so later starts skip it.
 * Writes go through lazily created editors that are reused for every call.
 */
using Android.Content;
using QuaveRa.App.Member.Shared.Cache;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Droid.Providers;
using System;
using System.Threading.Tasks;
using System.Reactive;

namespace QuaveRa.App.Member.Droid.Services.Authentication
{
    public class AuthTokenStorageService : IAuthTokenStorageService
    {
        /// <summary>
        /// Key of the migration-done flag in the unencrypted preferences. Its text differs from the
        /// constant's name, and changing it would make migration run again on devices that already
        /// finished it.
        /// </summary>
        private const string HasMigratedTokensFromLegacyStorage = "HasMigratedTokenFromLegacyStorage";

        private readonly IPersistentCacheManager _cacheManager;
        private readonly ISharedPreferences _encryptedSharedPreferences;
        private readonly ISharedPreferences _sharedPreferences;
        private readonly TaskCompletionSource<bool> _migrationTaskCompletionSource = new TaskCompletionSource<bool>();
        /// <summary>
        /// Created on first use and then shared by every write to the same store. Each write calls
        /// Apply, which updates the in-memory values at once and persists them asynchronously.
        /// </summary>
        private readonly Lazy<ISharedPreferencesEditor> _encryptedPreferencesEditor;
        private readonly Lazy<ISharedPreferencesEditor> _sharedPreferencesEditor;

        public AuthTokenStorageService(IPersistentCacheManager cacheManager, ISharedPreferencesProvider sharedPreferencesProvider)
        {
            _cacheManager = cacheManager;
            _encryptedSharedPreferences = sharedPreferencesProvider.EncryptedSharedPreferences;
            _sharedPreferences = sharedPreferencesProvider.SharedPreferences;
            _encryptedPreferencesEditor = new Lazy<ISharedPreferencesEditor>(() => _encryptedSharedPreferences.Edit());
            _sharedPreferencesEditor = new Lazy<ISharedPreferencesEditor>(() => _sharedPreferences.Edit());
            // Runs in the background. An exception during migration still releases every token
            // call.
            Task.Run(MigrateTokensFromLegacyStorageAsync);
        }

        public async Task<string> GetAuthTokenAsync()
        {
            await _migrationTaskCompletionSource.Task;
            // Returns null when no token is stored.
            return _encryptedSharedPreferences.GetString(WellKnownCacheNames.AuthenticationToken, null);
        }

        public async Task<Unit> SetAuthTokenAsync(string authToken)
        {
            await _migrationTaskCompletionSource.Task;
            SetAuthTokenInternal(authToken);
            return Unit.Default;
        }

        public async Task<Unit> ClearAuthTokenAsync()
        {
            await _migrationTaskCompletionSource.Task;
            // Putting null removes the key, so a later get returns null.
            _encryptedPreferencesEditor.Value.PutString(WellKnownCacheNames.AuthenticationToken, null);
            _encryptedPreferencesEditor.Value.Apply();
            return Unit.Default;
        }

        public async Task<string> GetRefreshTokenAsync()
        {
            await _migrationTaskCompletionSource.Task;
            return _encryptedSharedPreferences.GetString(WellKnownCacheNames.RefreshToken, null);
        }

        public async Task<Unit> SetRefreshTokenAsync(string refreshToken)
        {
            await _migrationTaskCompletionSource.Task;
            SetRefreshTokenInternal(refreshToken);
            return Unit.Default;
        }

        public async Task<Unit> ClearRefreshTokenAsync()
        {
            await _migrationTaskCompletionSource.Task;
            _encryptedPreferencesEditor.Value.PutString(WellKnownCacheNames.RefreshToken, null);
            _encryptedPreferencesEditor.Value.Apply();
            return Unit.Default;
        }

        private async Task MigrateTokensFromLegacyStorageAsync()
        {
            try
            {
                // Defaults to false when the flag was never written, so the first start on a
                // device runs the migration.
                var migrated = _sharedPreferences.GetBoolean(HasMigratedTokensFromLegacyStorage, false);
                if (migrated == false)
                {
                    // Each token is read, then removed from the legacy cache, then written to
                    // encrypted storage. A token the cache cannot return becomes null, which
                    // clears that key in the new store.
                    var authToken = await GetTokenFromLegacyStorageAsync(WellKnownCacheNames.AuthenticationToken);
                    await ClearTokenFromLegacyStorageAsync(WellKnownCacheNames.AuthenticationToken);
                    SetAuthTokenInternal(authToken);

                    var refreshToken = await GetTokenFromLegacyStorageAsync(WellKnownCacheNames.RefreshToken);
                    await ClearTokenFromLegacyStorageAsync(WellKnownCacheNames.RefreshToken);
                    SetRefreshTokenInternal(refreshToken);
                    
                    // Set only after both tokens have moved, so a run that throws before this
                    // point is retried on the next start.
                    _sharedPreferencesEditor.Value.PutBoolean(HasMigratedTokensFromLegacyStorage, true);
                    _sharedPreferencesEditor.Value.Apply();
                }
            }
            finally
            {
                // Completes on every path, including when migration has already been done or
                // has failed, which releases all waiting calls.
                _migrationTaskCompletionSource.SetResult(true);
            }
        }

        private async Task<string> GetTokenFromLegacyStorageAsync(string tokenKey)
        {
            try
            {
                // Any exception from the cache yields null, so one unreadable token does not stop
                // the migration.
                return await _cacheManager.GetObjectAsync<string>(tokenKey);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void SetAuthTokenInternal(string authToken)
        {
            _encryptedPreferencesEditor.Value.PutString(WellKnownCacheNames.AuthenticationToken, authToken);
            _encryptedPreferencesEditor.Value.Apply();
        }

        private void SetRefreshTokenInternal(string refreshToken)
        {
            _encryptedPreferencesEditor.Value.PutString(WellKnownCacheNames.RefreshToken, refreshToken);
            _encryptedPreferencesEditor.Value.Apply();
        }

        private Task<Unit> ClearTokenFromLegacyStorageAsync(string tokenKey)
        {
            // Removes the key from the legacy cache so the token is no longer kept there after it
            // moves.
            return _cacheManager.InvalidateAsync(tokenKey);
        }
    }
}   
