/*
 * Base of the gateway's HTTP clients; a subclass supplies PrepareRequestAsync and
 * ProcessResponseAsync. Every call goes through SendAsync. It serializes the body, lets the
 * subclass set headers and the URL, sends the request and lets the subclass inspect the response.
 * The status then decides between ReadBody, a default value and a SwaggerException. WithQuery
 * builds the routes, and Headers copies the response headers into those exceptions.
 */
namespace QuaveRa.Api.Gateway.Clients
{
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
    using QuaveRa.Api.Contracts.V2;

    /// <summary>
    /// Sends one JSON request and reads its answer the way the generated clients do: the request
    /// preprocessor adds headers (and the base address where it composes URLs), the response
    /// processor turns error statuses into exceptions, 200 is read as JSON (Newtonsoft with
    /// NodaTime), 204 gives null, and any other status is unexpected.
    /// </summary>
    public abstract class JsonClientBase
    {
        private readonly HttpClient _httpClient;

        protected JsonClientBase(HttpClient httpClient)
        {
            _httpClient = httpClient;
            // The NodaTime settings are built once per client and used both for request bodies and
            // for reading answers, so ZonedDateTime and LocalDate values work both ways.
            JsonSerializerSettings = new JsonSerializerSettings().ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
        }

        protected JsonSerializerSettings JsonSerializerSettings { get; }

        /// <summary>
        /// Runs before RequestUri is set, so anything it appends to urlBuilder ends up in the
        /// request.
        /// </summary>
        protected abstract Task PrepareRequestAsync(HttpClient client, HttpRequestMessage request, StringBuilder urlBuilder);

        protected abstract Task ProcessResponseAsync(HttpClient client, HttpResponseMessage response);

        /// <summary>
        /// Appends the query to a route, skipping null values; dates go in the sortable "s"
        /// format and every value is URL-escaped.
        /// </summary>
        protected static string WithQuery(string route, params (string Name, object Value)[] parameters)
        {
            // Null values are dropped before escaping: ("achievementId", 42) with ("x", null)
            // gives route?achievementId=42, and a value of a b becomes a%20b.
            var pairs = parameters
                .Where(p => p.Value != null)
                .Select(p => p.Name + "=" + Uri.EscapeDataString(FormatValue(p.Value)))
                .ToList();
            return pairs.Count == 0 ? route : route + "?" + string.Join("&", pairs);
        }

        private static string FormatValue(object value)
        {
            switch (value)
            {
                // DateTime must come before IFormattable, because it is IFormattable too; the "s"
                // pattern gives yyyy-MM-ddTHH:mm:ss with no offset or kind.
                case DateTime dateTime:
                    return dateTime.ToString("s", CultureInfo.InvariantCulture);
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }

        protected async Task SendAsync(HttpMethod method, string route, object body, CancellationToken cancellationToken)
        {
            // T is object, so ReadBody returns default without parsing any body.
            await SendAsync<object>(method, route, body, cancellationToken).ConfigureAwait(false);
        }

        protected async Task<T> SendAsync<T>(HttpMethod method, string route, object body, CancellationToken cancellationToken)
        {
            var urlBuilder = new StringBuilder(route);
            using (var request = new HttpRequestMessage { Method = method })
            {
                if (body != null)
                {
                    request.Content = new StringContent(JsonConvert.SerializeObject(body, JsonSerializerSettings), Encoding.UTF8, "application/json");
                }
                request.Headers.Accept.Add(MediaTypeWithQualityHeaderValue.Parse("application/json"));

                await PrepareRequestAsync(_httpClient, request, urlBuilder).ConfigureAwait(false);
                // A relative URI is resolved against HttpClient.BaseAddress; if no base address is
                // set, HttpClient rejects it.
                request.RequestUri = new Uri(urlBuilder.ToString(), UriKind.RelativeOrAbsolute);

                // ResponseHeadersRead returns once the headers arrive; the body is read below,
                // before the response is disposed.
                using (var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    // Runs before any status check, so an exception it throws bypasses the 200 and
                    // 204 handling.
                    await ProcessResponseAsync(_httpClient, response).ConfigureAwait(false);

                    var status = (int)response.StatusCode;
                    // Read for every status, so the unexpected-status exception can carry the raw
                    // body.
                    var content = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (status == 200)
                    {
                        return ReadBody<T>(status, content, response);
                    }
                    if (status == 204)
                    {
                        // A 204 yields null for reference types and the zero value for value
                        // types.
                        return default;
                    }
                    throw new SwaggerException("The HTTP status code of the response was not expected (" + status + ").", status, content ?? string.Empty, Headers(response), null);
                }
            }
        }

        private T ReadBody<T>(int status, string content, HttpResponseMessage response)
        {
            // A 200 with an empty body returns default instead of failing to parse.
            if (typeof(T) == typeof(object) || string.IsNullOrEmpty(content))
            {
                return default;
            }
            // A plain-text answer to a string call is taken as it is; a JSON string is unquoted.
            if (typeof(T) == typeof(string) && !content.TrimStart().StartsWith("\"", StringComparison.Ordinal))
            {
                // Leading whitespace is skipped before the quote test: a body of  "ok" goes to the
                // deserializer and comes back as ok, while a bare ok is returned unchanged.
                return (T)(object)content;
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(content, JsonSerializerSettings);
            }
            catch (Exception exception)
            {
                throw new SwaggerException("Could not deserialize the response body.", status, content, Headers(response), exception);
            }
        }

        private static Dictionary<string, IEnumerable<string>> Headers(HttpResponseMessage response)
        {
            // Response headers go in first, then content headers through the indexer, so a name
            // present in both keeps the content value.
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
