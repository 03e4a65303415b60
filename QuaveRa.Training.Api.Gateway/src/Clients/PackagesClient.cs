/*
 * Reads packages and package features with two GETs through TrainingClientBase. Each overload
 * without a token forwards CancellationToken.None to the overload that calls SendAsync.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.Training.Api.Client.Contracts;
using QuaveRa.Training.Api.Contracts;
using QuaveRa.Training.Api.Contracts.Contracts;

namespace QuaveRa.Training.Api.Gateway.Clients
{
    /// <summary>
    /// The training packages and their features.
    /// </summary>
    public class PackagesClient : TrainingClientBase, IPackagesClient
    {
        public PackagesClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<List<Package>> GetPackagesAsync()
            => GetPackagesAsync(CancellationToken.None);

        /// <summary>
        /// Uses the Packages root route with no query or body, and reads the result as a list of
        /// Package.
        /// </summary>
        public Task<List<Package>> GetPackagesAsync(CancellationToken cancellationToken)
            => SendAsync<List<Package>>(HttpMethod.Get, Route(WellKnownRoutes.Packages.Root), null, cancellationToken);

        public Task<List<PackageFeature>> GetPackageFeaturesAsync()
            => GetPackageFeaturesAsync(CancellationToken.None);

        /// <summary>
        /// Features have their own route under Packages and are read by a separate call, as a list
        /// of PackageFeature.
        /// </summary>
        public Task<List<PackageFeature>> GetPackageFeaturesAsync(CancellationToken cancellationToken)
            => SendAsync<List<PackageFeature>>(HttpMethod.Get, Route(WellKnownRoutes.Packages.Features), null, cancellationToken);
    }
}
