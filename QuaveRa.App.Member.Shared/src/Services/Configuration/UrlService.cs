/*
 * Loads the app's URL set from the discovery client into a shared cache, retrying every five
 * seconds until data arrives or cancellation is requested. LoadDataAsync runs the work on the
 * thread pool and lets one load run at a time. A call made while another load is in progress
 * returns at once without waiting for it. Urls reads straight from the cache, so it shows whatever
 * the last successful load stored.
 */
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Urls;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.Factories;
using QuaveRa.App.Member.Shared.Helpers;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Services.UI;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Configuration
{
    public class UrlService : IUrlService
    {
        /// <summary>
        /// Read and written only under _semaphore, which is held just around the flag and not for
        /// the whole load.
        /// </summary>
        private bool _isLoading;
        private const int RetryDelayMilliseconds = 5000;
        private readonly IDelayService _delayService;
        private readonly IUrlsCache _urlsCache;
        public Urls Urls => _urlsCache.Urls;
        private readonly IUrlClientFactory _urlClientFactory;
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
        
        public UrlService(IUrlClientFactory urlClientFactory, IDelayService delayService, IUrlsCache urlsCache)
        {
            _delayService = delayService;
            _urlsCache = urlsCache;
            _urlClientFactory = urlClientFactory;
        }

        public bool IsFakeUrlDiscoveryServiceKey(string urlKey)
        {
            return _urlClientFactory.UrlClient.IsFakeUrlDiscoveryServiceKey(urlKey);
        }
        
        public Task LoadDataAsync(CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
           
            return Task.Run(async () =>
            {
                // If the token is cancelled while waiting here, OperationCanceledException is
                // thrown, and because Task.Run got the same token the returned task ends
                // cancelled.
                await _semaphore.WaitAsync(token);
                try
                {
                    // The concurrent caller's task completes at once, even though the URLs may not
                    // be loaded yet.
                    if (_isLoading)
                        return;
                    _isLoading = true;
                }
                finally
                {
                    _semaphore.Release();
                }

                try
                {
                    await LoadDataAsyncInternal(token);
                }
                finally
                {
                    // Waits without the token so the flag is reset even after cancellation or
                    // failure, letting a later call load again.
                    await _semaphore.WaitAsync();
                    try
                    {
                        _isLoading = false;
                    }
                    finally
                    {
                        _semaphore.Release();
                    }
                }
            }, token);
        }
        
        /// <summary>
        /// Loops until non-null data is stored in the cache. A null result or one of the four
        /// listed exceptions leads to a 5000 ms wait and another attempt. Cancellation ends the
        /// loop quietly and leaves the cache unchanged, whether it is seen before an attempt or
        /// arrives as TaskCanceledException. Any other exception propagates to the LoadDataAsync
        /// task.
        /// </summary>
        private async Task LoadDataAsyncInternal(CancellationToken cancellationToken)
        {       
            Urls data = null;
            while (data == null)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                try
                {
                    data = await _urlClientFactory.UrlClient.GetUrlsAsync(cancellationToken).ConfigureAwait(false);

                    if (data != null)
                    {
                        _urlsCache.Urls = data;
                        break;
                    }
                }
                catch (TaskCanceledException)
                {
                    break;
                }
                catch (Exception ex) when (ex is NotFoundException || ex is MaintenanceException || ex is ConnectionUnavailableException || ex is UnprocessableEntityException)
                {
                    global::System.Console.WriteLine("Error");
                }

                // Once cancellation is requested, the delay is skipped and the check at the top of
                // the loop returns.
                if (!cancellationToken.IsCancellationRequested)
                {
                    await _delayService.Delay(RetryDelayMilliseconds, cancellationToken);
                }
            }
        }
    }
}
