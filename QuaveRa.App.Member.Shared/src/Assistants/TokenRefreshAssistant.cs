using System;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Member.Contracts.Services;
using QuaveRa.App.Member.Shared.Services.Authentication;
using IAuthTokenStorageService = QuaveRa.App.Member.Shared.Services.Authentication.IAuthTokenStorageService;

namespace QuaveRa.App.Member.Shared.Assistants
{
    /// <summary>
    /// Runs server calls and, on UnauthorizedAccessException, renews the token once and retries.
    /// The semaphore makes sure only one caller performs the refresh, while concurrent callers wait
    /// and then retry.
    /// </summary>
    public class TokenRefreshAssistant : ITokenRefreshAssistant
    {
        private readonly IAuthTokenStorageService _authTokenStorageService;
        private readonly IAuthenticationService _authenticationService;

        /// <summary>
        /// Allows at most one holder. It is not reentrant, so func must not call back into this
        /// assistant while the lock is held.
        /// </summary>
        private readonly SemaphoreSlim _refreshTokenLock = new SemaphoreSlim(1, 1);

        public TokenRefreshAssistant(IAuthTokenStorageService authTokenStorageService, IAuthenticationService authenticationService)
        {
            _authTokenStorageService = authTokenStorageService;
            _authenticationService = authenticationService;
        }
        
        /// <summary>
        /// Any exception other than UnauthorizedAccessException passes straight through. A second
        /// unauthorized error from the retry is not caught, so it reaches the caller.
        /// </summary>
        public async Task<T> AttemptWithTokenRefreshIfRequired<T>(Func<Task<T>> func)
        {
            try
            {
                // Try to execute the function as the JWT might still be valid
                return await func();

            }
            catch (UnauthorizedAccessException)
            {
                // JWT Probably expired, try to get a new one

                // Note that this is essentially a lock wrapped in a try-finally block, so that in the finally this lock is always released
                // You can't even use the lock in a finally block, as it might not have locked in the try block. It'll crash if you release the lock when it was never settled.
                try
                {
                    // If we can't get a lock, another thread is proccesing the token, we should just wait for it
                    if (await _refreshTokenLock.WaitAsync(0))
                    {
                        // We have a lock and are the first to process the token

                        if (await RefreshToken())
                        {
                            // we have a new token, so we can just execute the function again
                            return await func();
                        }

                        // We don't succesfully refreshed the token, withdraw the exception
                        throw;
                    }

                    // We don't have a lock, wait for the token processing to finish
                    await _refreshTokenLock.WaitAsync();

                    // we have new token, so we can just execute the function again
                    return await func();

                }
                finally
                {
                    // Both paths into this try hold the lock by the time anything can throw. The
                    // non-blocking path only enters when it acquired, and the waiting path awaits
                    // until it acquires. The retry func therefore also runs under the lock, one
                    // caller at a time.
                    _refreshTokenLock.Release();
                }
            }
        }

        /// <summary>
        /// Same flow as the generic overload, for calls that return no value.
        /// </summary>
        public async Task AttemptWithTokenRefreshIfRequired(Func<Task> func)
        {
            try
            {
                // Try to execute the function as the JWT might still be valid
                await func();

            }
            catch (UnauthorizedAccessException)
            {
                // JWT Probably expired, try to get a new one

                // Note that this is essentially a lock wrapped in a try-finally block, so that in the finally this lock is always released
                // You can't even use the lock in a finally block, as it might not have locked in the try block. It'll crash if you release the lock when it was never settled.
                try
                {
                    // If we can't get a lock, another thread is proccesing the token, we should just wait for it
                    if (await _refreshTokenLock.WaitAsync(0))
                    {
                        // We have a lock and are the first to process the token

                        // Check if we already have a refresh token and auth token, otherwise we cannot continue
                        if (await RefreshToken())
                        {
                            // we have a new token, so we can just execute the function again
                            await func();

                        }
                        else
                        {
                            // We don't succesfully refreshed the token, withdraw the exception

                            throw;
                        }


                    }
                    else
                    {
                        // We don't have a lock, wait for the token processing to finish
                        await _refreshTokenLock.WaitAsync();

                        // we have new token, so we can just execute the function again
                        await func();
                    }
                }
                finally
                {
                    // The lock is held on every path that reaches here. Waiters retry one at a
                    // time after the refresher releases it.
                    _refreshTokenLock.Release();
                }
            }
        }

        /// <summary>
        /// Returns false without calling the server when either stored token is missing. The stored
        /// tokens change only on a successful response.
        /// </summary>
        private async Task<bool> RefreshToken()
        {
            // The current auth token is only checked for presence and is not sent. Without it the
            // user is treated as signed out.
            var currentAuthToken = await _authTokenStorageService.GetAuthTokenAsync();

            if (currentAuthToken == null)
            {
                return false;
            }

            var refreshToken = await _authTokenStorageService.GetRefreshTokenAsync();

            if (refreshToken == null)
            {
                return false;
            }

            var response = await _authenticationService.RefreshAsync(refreshToken);

            if (!response.IsSuccessful)
            {
                return false;
            }

            // The auth token is saved before the refresh token. If the second write fails, the new
            // auth token is stored while the refresh token is still the previous one.
            await _authTokenStorageService.SetAuthTokenAsync(response.AuthToken);
            await _authTokenStorageService.SetRefreshTokenAsync(response.RefreshToken);

            return true;
        }
    }
}
