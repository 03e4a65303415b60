namespace QuaveRa.Api.Gateway.V2.Clients
{
    using QuaveRa.Api.Contracts.V2;
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "12.0.13.0 (NJsonSchema v9.13.17.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BuddiesV2Client : IBuddiesV2Client
    {
        private readonly QuaveRa.Api.Contracts.V2.IRequestPreprocessorV2 _requestPreprocessor;
        private readonly QuaveRa.Api.Contracts.V2.IResponseProcessorV2 _responseProcessor;

        private System.Net.Http.HttpClient _httpClient;
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

        public BuddiesV2Client(QuaveRa.Api.Contracts.Interfaces.IHttpClientProvider httpClientProvider, QuaveRa.Api.Contracts.V2.IRequestPreprocessorV2 requestPreprocessor, QuaveRa.Api.Contracts.V2.IResponseProcessorV2 responseProcessor)
            :this(httpClientProvider.GetHttpClient())
        {
            _responseProcessor = responseProcessor;
            _requestPreprocessor = requestPreprocessor;
        }

        public BuddiesV2Client(System.Net.Http.HttpClient httpClient)
        {
            _httpClient = httpClient;
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
            {
                var settings = new Newtonsoft.Json.JsonSerializerSettings();
                UpdateJsonSerializerSettings(settings);
                return settings;
            });
        }

        protected Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings { get { return _settings.Value; } }

        private void UpdateJsonSerializerSettings(Newtonsoft.Json.JsonSerializerSettings settings)
        {
            NodaTime.Serialization.JsonNet.Extensions.ConfigureForNodaTime(settings, NodaTime.DateTimeZoneProviders.Tzdb);
        }

        private void PrepareRequest(System.Net.Http.HttpClient client, System.Net.Http.HttpRequestMessage request, System.Text.StringBuilder urlBuilder)
        {
            if (_requestPreprocessor != null)
                Nito.AsyncEx.AsyncContext.Run(() => _requestPreprocessor.PrepareRequestAsync(client, request, urlBuilder));
        }

        private void ProcessResponse(System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage response)
        {
            if (_responseProcessor != null)
                Nito.AsyncEx.AsyncContext.Run(() => _responseProcessor.ProcessResponseAsync(client, response));
        }
        /// <returns>Success</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<QuaveRa.Api.Contracts.V2.BuddyData>> GetMemberBuddiesAsync()
        {
            return GetMemberBuddiesAsync(System.Threading.CancellationToken.None);
        }

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<System.Collections.Generic.List<QuaveRa.Api.Contracts.V2.BuddyData>> GetMemberBuddiesAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append("api/v2/buddies");

            var client_ = _httpClient;
            using (var request_ = new System.Net.Http.HttpRequestMessage())
            {
                request_.Method = new System.Net.Http.HttpMethod("GET");
                request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                PrepareRequest(client_, request_, urlBuilder_);

                var url_ = urlBuilder_.ToString();
                request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                try
                {
                    var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                    if (response_.Content != null && response_.Content.Headers != null)
                    {
                        foreach (var item_ in response_.Content.Headers)
                            headers_[item_.Key] = item_.Value;
                    }

                    ProcessResponse(client_, response_);

                    var status_ = ((int)response_.StatusCode).ToString();
                    if (status_ == "200")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        try
                        {
                            return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<QuaveRa.Api.Contracts.V2.BuddyData>>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                    }
                    else
                    if (status_ == "401")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        QuaveRa.Api.Contracts.V2.ApiErrorResponse result401_ = null;
                        try
                        {
                            result401_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.ApiErrorResponse>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                        throw new SwaggerException<QuaveRa.Api.Contracts.V2.ApiErrorResponse>("Not authorised", (int)response_.StatusCode, objectResponse_, headers_, result401_, null);
                    }
                    else
                    if (status_ == "403")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        QuaveRa.Api.Contracts.V2.ApiErrorResponse result403_ = null;
                        try
                        {
                            result403_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.ApiErrorResponse>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                        throw new SwaggerException<QuaveRa.Api.Contracts.V2.ApiErrorResponse>("Forbidden", (int)response_.StatusCode, objectResponse_, headers_, result403_, null);
                    }
                    else
                    if (status_ == "404")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        QuaveRa.Api.Contracts.V2.ApiErrorResponse result404_ = null;
                        try
                        {
                            result404_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.ApiErrorResponse>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                        throw new SwaggerException<QuaveRa.Api.Contracts.V2.ApiErrorResponse>("Member not found", (int)response_.StatusCode, objectResponse_, headers_, result404_, null);
                    }
                    else
                    if (status_ == "500")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        QuaveRa.Api.Contracts.V2.ApiErrorResponse result500_ = null;
                        try
                        {
                            result500_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.ApiErrorResponse>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                        throw new SwaggerException<QuaveRa.Api.Contracts.V2.ApiErrorResponse>("Internal server error", (int)response_.StatusCode, objectResponse_, headers_, result500_, null);
                    }
                    else
                    if (status_ != "200" && status_ != "204")
                    {
                        var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        throw new SwaggerException("The HTTP status code of the response was not expected (" + (int)response_.StatusCode + ").", (int)response_.StatusCode, responseData_, headers_, null);
                    }

                    return null;
                }
                finally
                {
                    if (response_ != null)
                        response_.Dispose();
                }
            }
        }

        /// <summary>
        /// Delete the buddy
        /// </summary>
        /// <param name="buddyId">The buddy id received when retrieving member sharing buddies</param>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<QuaveRa.Api.Contracts.V2.DeleteBuddyActionResult> DeleteBuddyAsync(string buddyId)
        {
            return DeleteBuddyAsync(buddyId, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Delete the buddy
        /// </summary>
        /// <param name="buddyId">The buddy id received when retrieving member sharing buddies</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<QuaveRa.Api.Contracts.V2.DeleteBuddyActionResult> DeleteBuddyAsync(string buddyId, System.Threading.CancellationToken cancellationToken)
        {
            if (buddyId == null)
                throw new System.ArgumentNullException("buddyId");

            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append("api/v2/buddies/buddy?");
            urlBuilder_.Append("buddyId=").Append(System.Uri.EscapeDataString(ConvertToString(buddyId, System.Globalization.CultureInfo.InvariantCulture))).Append("&");
            urlBuilder_.Length--;

            var client_ = _httpClient;
            using (var request_ = new System.Net.Http.HttpRequestMessage())
            {
                request_.Method = new System.Net.Http.HttpMethod("DELETE");
                request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                PrepareRequest(client_, request_, urlBuilder_);

                var url_ = urlBuilder_.ToString();
                request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                try
                {
                    var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                    if (response_.Content != null && response_.Content.Headers != null)
                    {
                        foreach (var item_ in response_.Content.Headers)
                            headers_[item_.Key] = item_.Value;
                    }

                    ProcessResponse(client_, response_);

                    var status_ = ((int)response_.StatusCode).ToString();
                    if (status_ == "200")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        try
                        {
                            return Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.DeleteBuddyActionResult>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                    }
                    else
                    if (status_ == "400")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        QuaveRa.Api.Contracts.V2.ApiErrorResponse result400_ = null;
                        try
                        {
                            result400_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.ApiErrorResponse>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                        throw new SwaggerException<QuaveRa.Api.Contracts.V2.ApiErrorResponse>("Buddy Id not valid", (int)response_.StatusCode, objectResponse_, headers_, result400_, null);
                    }
                    else
                    if (status_ == "401")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        QuaveRa.Api.Contracts.V2.ApiErrorResponse result401_ = null;
                        try
                        {
                            result401_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.ApiErrorResponse>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                        throw new SwaggerException<QuaveRa.Api.Contracts.V2.ApiErrorResponse>("Not authorised", (int)response_.StatusCode, objectResponse_, headers_, result401_, null);
                    }
                    else
                    if (status_ == "404")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        QuaveRa.Api.Contracts.V2.ApiErrorResponse result404_ = null;
                        try
                        {
                            result404_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.ApiErrorResponse>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                        throw new SwaggerException<QuaveRa.Api.Contracts.V2.ApiErrorResponse>("Member or buddy not found", (int)response_.StatusCode, objectResponse_, headers_, result404_, null);
                    }
                    else
                    if (status_ == "500")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        QuaveRa.Api.Contracts.V2.ApiErrorResponse result500_ = null;
                        try
                        {
                            result500_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.ApiErrorResponse>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                        throw new SwaggerException<QuaveRa.Api.Contracts.V2.ApiErrorResponse>("Internal server error", (int)response_.StatusCode, objectResponse_, headers_, result500_, null);
                    }
                    else
                    if (status_ != "200" && status_ != "204")
                    {
                        var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        throw new SwaggerException("The HTTP status code of the response was not expected (" + (int)response_.StatusCode + ").", (int)response_.StatusCode, responseData_, headers_, null);
                    }

                    return null;
                }
                finally
                {
                    if (response_ != null)
                        response_.Dispose();
                }
            }
        }

        /// <returns>Success</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<QuaveRa.Api.Contracts.V2.TranslatedUrlData> GetBuddyShareLinkAsync()
        {
            return GetBuddyShareLinkAsync(System.Threading.CancellationToken.None);
        }

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="SwaggerException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<QuaveRa.Api.Contracts.V2.TranslatedUrlData> GetBuddyShareLinkAsync(System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = new System.Text.StringBuilder();
            urlBuilder_.Append("api/v2/buddies/shareLink");

            var client_ = _httpClient;
            using (var request_ = new System.Net.Http.HttpRequestMessage())
            {
                request_.Method = new System.Net.Http.HttpMethod("GET");
                request_.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                PrepareRequest(client_, request_, urlBuilder_);

                var url_ = urlBuilder_.ToString();
                request_.RequestUri = new System.Uri(url_, System.UriKind.RelativeOrAbsolute);

                var response_ = await client_.SendAsync(request_, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                try
                {
                    var headers_ = System.Linq.Enumerable.ToDictionary(response_.Headers, h_ => h_.Key, h_ => h_.Value);
                    if (response_.Content != null && response_.Content.Headers != null)
                    {
                        foreach (var item_ in response_.Content.Headers)
                            headers_[item_.Key] = item_.Value;
                    }

                    ProcessResponse(client_, response_);

                    var status_ = ((int)response_.StatusCode).ToString();
                    if (status_ == "200")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        try
                        {
                            return Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.TranslatedUrlData>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                    }
                    else
                    if (status_ == "400")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        QuaveRa.Api.Contracts.V2.ApiErrorResponse result400_ = null;
                        try
                        {
                            result400_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.ApiErrorResponse>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                        throw new SwaggerException<QuaveRa.Api.Contracts.V2.ApiErrorResponse>("Buddy limit reached", (int)response_.StatusCode, objectResponse_, headers_, result400_, null);
                    }
                    else
                    if (status_ == "401")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        QuaveRa.Api.Contracts.V2.ApiErrorResponse result401_ = null;
                        try
                        {
                            result401_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.ApiErrorResponse>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                        throw new SwaggerException<QuaveRa.Api.Contracts.V2.ApiErrorResponse>("Not authorised", (int)response_.StatusCode, objectResponse_, headers_, result401_, null);
                    }
                    else
                    if (status_ == "403")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        QuaveRa.Api.Contracts.V2.ApiErrorResponse result403_ = null;
                        try
                        {
                            result403_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.ApiErrorResponse>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                        throw new SwaggerException<QuaveRa.Api.Contracts.V2.ApiErrorResponse>("Forbidden", (int)response_.StatusCode, objectResponse_, headers_, result403_, null);
                    }
                    else
                    if (status_ == "404")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        QuaveRa.Api.Contracts.V2.ApiErrorResponse result404_ = null;
                        try
                        {
                            result404_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.ApiErrorResponse>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                        throw new SwaggerException<QuaveRa.Api.Contracts.V2.ApiErrorResponse>("Member not found", (int)response_.StatusCode, objectResponse_, headers_, result404_, null);
                    }
                    else
                    if (status_ == "500")
                    {
                        var objectResponse_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        QuaveRa.Api.Contracts.V2.ApiErrorResponse result500_ = null;
                        try
                        {
                            result500_ = Newtonsoft.Json.JsonConvert.DeserializeObject<QuaveRa.Api.Contracts.V2.ApiErrorResponse>(objectResponse_, _settings.Value);
                        }
                        catch (System.Exception exception)
                        {
                            throw new SwaggerException("Could not deserialize the response body.", (int)response_.StatusCode, objectResponse_, headers_, exception);
                        }
                        throw new SwaggerException<QuaveRa.Api.Contracts.V2.ApiErrorResponse>("Internal server error", (int)response_.StatusCode, objectResponse_, headers_, result500_, null);
                    }
                    else
                    if (status_ != "200" && status_ != "204")
                    {
                        var responseData_ = response_.Content == null ? null : await response_.Content.ReadAsStringAsync().ConfigureAwait(false);
                        throw new SwaggerException("The HTTP status code of the response was not expected (" + (int)response_.StatusCode + ").", (int)response_.StatusCode, responseData_, headers_, null);
                    }

                    return null;
                }
                finally
                {
                    if (response_ != null)
                        response_.Dispose();
                }
            }
        }

        private string ConvertToString(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value is System.Enum)
            {
                string name = System.Enum.GetName(value.GetType(), value);
                if (name != null)
                {
                    var field = System.Reflection.IntrospectionExtensions.GetTypeInfo(value.GetType()).GetDeclaredField(name);
                    if (field != null)
                    {
                        var attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute))
                            as System.Runtime.Serialization.EnumMemberAttribute;
                        if (attribute != null)
                        {
                            return attribute.Value;
                        }
                    }
                }
            }
            else if (value is bool)
                return System.Convert.ToString(value, cultureInfo).ToLowerInvariant();
            else if (value is byte[])
                return System.Convert.ToBase64String((byte[]) value);
            else if (value != null && value.GetType().IsArray)
            {
                var array = System.Linq.Enumerable.OfType<object>((System.Array) value);
                return string.Join(",", System.Linq.Enumerable.Select(array, o => ConvertToString(o, cultureInfo)));
            }

            return System.Convert.ToString(value, cultureInfo);
        }
    }
}
