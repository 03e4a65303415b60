/*
 * Downloads text, or objects deserialized from JSON, over HTTP, optionally with headers or
 * Newtonsoft converters.
 */
namespace QuaveRa.Common.Contracts
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Newtonsoft.Json;

    public interface IHttpClientWrapper
    {
        Task<string> DownloadStringAsync(string url);

        Task<string> DownloadStringAsyncWithHeaders(string url, Dictionary<string, string> headers);
        
        Task<T> GetResponse<T>(string url);

        /// <summary>
        /// converters is a params array, so calls may pass none, one or several.
        /// </summary>
        Task<T> GetResponse<T>(string url, params JsonConverter[] converters);
    }
}
