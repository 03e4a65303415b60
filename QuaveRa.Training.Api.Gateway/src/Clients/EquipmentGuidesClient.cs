/*
 * Fetches the equipment categories with one GET through TrainingClientBase; the overload without a
 * token forwards CancellationToken.None.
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
    /// The equipment guides: categories of machines with their videos.
    /// </summary>
    public class EquipmentGuidesClient : TrainingClientBase, IEquipmentGuidesClient
    {
        /// <summary>
        /// The three pipeline collaborators are passed unchanged to TrainingClientBase; this class
        /// keeps no state of its own.
        /// </summary>
        public EquipmentGuidesClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<List<EquipmentCategory>> GetEquipmentGuidesAsync()
            => GetEquipmentGuidesAsync(CancellationToken.None);

        /// <summary>
        /// A GET on the EquipmentGuides root route with no body or query, read as a list of
        /// EquipmentCategory.
        /// </summary>
        public Task<List<EquipmentCategory>> GetEquipmentGuidesAsync(CancellationToken cancellationToken)
            => SendAsync<List<EquipmentCategory>>(HttpMethod.Get, Route(WellKnownRoutes.EquipmentGuides.Root), null, cancellationToken);
    }
}
