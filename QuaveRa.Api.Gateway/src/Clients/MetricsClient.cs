/*
 * Wraps two customer API v1 metrics routes as typed calls: one posts an app version number and the
 * other reads MetricData. Each route is relative. V1ClientBase.PrepareRequestAsync runs the v1
 * request preprocessor, then puts the base URI, with its trailing slash trimmed, and a single
 * slash in front of the route. The v1 response processor then sees every response. Each call has
 * an overload without a token that passes CancellationToken.None, so that form cannot be
 * cancelled.
 */
namespace QuaveRa.Api.Gateway.Clients
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts;
    using QuaveRa.Api.Contracts.Interfaces;
    using IRequestPreprocessor = QuaveRa.Common.Contracts.Clients.IRequestPreprocessor;
    using MembershipData = QuaveRa.Api.Contracts.V2.MembershipData;
    using MembershipOptionData = QuaveRa.Api.Contracts.V2.MembershipOptionData;
    using QuestionnaireAnswersData = QuaveRa.Api.Contracts.V2.QuestionnaireAnswersData;

    /// <summary>
    /// The legacy customer API v1 metrics calls, under api/v1/metrics. The app calls none of them.
    /// </summary>
    public class MetricsClient : V1ClientBase, IMetricsClient
    {
        public MetricsClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor, IBaseUriProvider baseUriProvider)
            : base(httpClientProvider, requestPreprocessor, responseProcessor, baseUriProvider)
        {
        }

        public Task ReportMobileVersionAsync(string versionNumber)
            => ReportMobileVersionAsync(versionNumber, CancellationToken.None);

        /// <summary>
        /// The version number goes in the query string, not the body, which is null, and no result
        /// type is read back.
        /// </summary>
        public Task ReportMobileVersionAsync(string versionNumber, CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Post, WithQuery("api/v1/metrics/mobileVersion", ("versionNumber", versionNumber)), null, cancellationToken);

        public Task<MetricData> GetApiMetricsAsync()
            => GetApiMetricsAsync(CancellationToken.None);

        public Task<MetricData> GetApiMetricsAsync(CancellationToken cancellationToken)
            => SendAsync<MetricData>(HttpMethod.Get, "api/v1/metrics", null, cancellationToken);
    }
}
