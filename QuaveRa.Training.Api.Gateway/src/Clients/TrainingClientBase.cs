/*
 * Turns each typed call of the derived clients into one HTTP exchange. Route and WithQuery build
 * the relative path and query string. SendAsync serializes any body with the shared NodaTime-aware
 * settings and lets the preprocessor adjust the request and URL builder before the URI is fixed.
 * It then sends on the one HttpClient taken at construction and lets the response processor see
 * the response before the status is judged. A result is deserialized JSON, raw text for a
 * plain-text string answer, or default when there is nothing to read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using QuaveRa.Training.Api.Client.Contracts;
using QuaveRa.Training.Api.Contracts;
using QuaveRa.Training.Api.Contracts.Contracts;

namespace QuaveRa.Training.Api.Gateway.Clients
{
    /// <summary>
    /// Base of the training API clients: the HttpClient of the provider, the request preprocessor
    /// (base URL, bearer, culture and brand headers) and the response processor (error statuses).
    /// Routes are "api/v1/" plus a WellKnownRoutes path; 200 is read as JSON (Newtonsoft with
    /// NodaTime), 204 gives null and any other status is unexpected.
    /// </summary>
    public abstract class TrainingClientBase
    {
        /// <summary>
        /// Taken once from the provider in the constructor; every request of this instance goes
        /// through this same client.
        /// </summary>
        private readonly HttpClient _httpClient;
        private readonly IRequestPreprocessor _requestPreprocessor;
        private readonly IResponseProcessor _responseProcessor;
        /// <summary>
        /// Used both to write request bodies and to read responses, so NodaTime values such as
        /// LocalDateTime go out and come back in the same form.
        /// </summary>
        private readonly JsonSerializerSettings _settings;

        protected TrainingClientBase(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor)
        {
            _httpClient = httpClientProvider.GetHttpClient();
            _requestPreprocessor = requestPreprocessor;
            _responseProcessor = responseProcessor;
            _settings = new JsonSerializerSettings().ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
        }

        /// <summary>
        /// "api/v1/" plus the route, with {name} placeholders filled (URL-escaped) in order.
        /// </summary>
        protected static string Route(string route, params string[] pathValues)
        {
            var path = route;
            // Each value replaces the leftmost remaining {…} span, escaped, and a null value
            // becomes an empty segment; with no placeholder left IndexOf gives -1 and
            // ArgumentOutOfRangeException is thrown. Example: "plans/{id}" with "a b" gives
            // ApiV1Route + "/plans/a%20b".
            foreach (var value in pathValues)
            {
                var start = path.IndexOf('{');
                var end = path.IndexOf('}', start);
                path = path.Substring(0, start) + Uri.EscapeDataString(value ?? string.Empty) + path.Substring(end + 1);
            }
            return WellKnownRoutes.ApiV1Route + "/" + path;
        }

        /// <summary>
        /// Appends the query, skipping null values; a list value repeats its name for each item
        /// and dates go in the sortable "s" format.
        /// </summary>
        protected static string WithQuery(string route, params (string Name, object Value)[] parameters)
        {
            var pairs = new List<string>();
            // Null parameters are dropped whole, and a string sequence gives one pair per non-null
            // item. A lone string stays one value, being IEnumerable<char> rather than
            // IEnumerable<string>. Example: ("goalId", "g1"), ("levelId", null) gives
            // route?goalId=g1. Names are not escaped, only values.
            foreach (var (name, value) in parameters.Where(p => p.Value != null))
            {
                var values = value is IEnumerable<string> list ? list.Cast<object>() : new[] { value };
                pairs.AddRange(values.Where(v => v != null).Select(v => name + "=" + Uri.EscapeDataString(FormatValue(v))));
            }
            return pairs.Count == 0 ? route : route + "?" + string.Join("&", pairs);
        }

        private static string FormatValue(object value)
        {
            // DateTime is matched before IFormattable because it is IFormattable too; invariant
            // culture gives a dot decimal point (1.5, never 1,5), and bool or string fall back to
            // ToString.
            switch (value)
            {
                case DateTime dateTime:
                    return dateTime.ToString("s", CultureInfo.InvariantCulture);
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }

        /// <summary>
        /// Runs the generic path with T as object, which returns default on a 200 without parsing,
        /// so only the status and the response processor decide the outcome.
        /// </summary>
        protected async Task SendAsync(HttpMethod method, string route, object body, CancellationToken cancellationToken)
        {
            await SendAsync<object>(method, route, body, cancellationToken).ConfigureAwait(false);
        }

        protected async Task<T> SendAsync<T>(HttpMethod method, string route, object body, CancellationToken cancellationToken)
        {
            // Handed to the preprocessor, which may change it before the request URI is made from
            // it.
            var urlBuilder = new StringBuilder(route);
            using (var request = new HttpRequestMessage { Method = method })
            {
                if (body != null)
                {
                    request.Content = new StringContent(JsonConvert.SerializeObject(body, _settings), Encoding.UTF8, "application/json");
                }
                request.Headers.Accept.Add(MediaTypeWithQualityHeaderValue.Parse("application/json"));

                await _requestPreprocessor.PrepareRequestAsync(_httpClient, request, urlBuilder).ConfigureAwait(false);
                request.RequestUri = new Uri(urlBuilder.ToString(), UriKind.RelativeOrAbsolute);

                // ResponseHeadersRead returns once headers arrive; the body is read below, and the
                // using block disposes the response.
                using (var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    // The processor sees every response before the checks below, so only a status
                    // it lets through reaches them.
                    await _responseProcessor.ProcessResponseAsync(_httpClient, response).ConfigureAwait(false);

                    var status = (int)response.StatusCode;
                    var content = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // Example: 204 gives default whatever the body; a 200 with an empty body, or
                    // any 200 when T is object, also gives default; a 404 let through by the
                    // processor ends in the ApiException.
                    if (status == 204 || (status == 200 && (typeof(T) == typeof(object) || string.IsNullOrEmpty(content))))
                    {
                        return default;
                    }
                    if (status != 200)
                    {
                        throw new ApiException("The HTTP status code of the response was not expected (" + status + ").", status, content ?? string.Empty, Headers(response), null);
                    }
                    // A plain-text answer to a string call is taken as it is; a JSON string is unquoted.
                    if (typeof(T) == typeof(string) && !content.TrimStart().StartsWith("\"", StringComparison.Ordinal))
                    {
                        return (T)(object)content;
                    }
                    // Any parse failure, malformed JSON included, is wrapped with the status, raw
                    // body and headers.
                    try
                    {
                        return JsonConvert.DeserializeObject<T>(content, _settings);
                    }
                    catch (Exception exception)
                    {
                        throw new ApiException("Could not deserialize the response body.", status, content, Headers(response), exception);
                    }
                }
            }
        }

        /// <summary>
        /// Content headers such as Content-Type join the same map, overwriting a response header of
        /// the same name.
        /// </summary>
        private static IReadOnlyDictionary<string, IEnumerable<string>> Headers(HttpResponseMessage response)
        {
            var headers = response.Headers.ToDictionary(h => h.Key, h => h.Value);
            if (response.Content != null)
            {
                foreach (var header in response.Content.Headers)
                {
                    headers[header.Key] = header.Value;
                }
            }
            return headers;
        }
    }
}
