/*
 * Older download contract; IHttpClientWrapper declares the same two methods and more.
 */
namespace QuaveRa.Common.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Uses of this interface raise a warning, not an error, because the attribute sets no error
    /// flag.
    /// </summary>
    [Obsolete("The default implementation of IWebClientWrapper now uses HttpClient as WebClient is not available in netstandard until 2.0. Use IHttpClientWrapper instead,the implementation of which correctly reuses connections.")]
    public interface IWebClientWrapper
    {
        Task<string> DownloadStringAsync(string url);

        Task<string> DownloadStringAsyncWithHeaders(string url, Dictionary<string, string> headers);
    }
}
