/*
 * Sends the body-part and completed-workout requests through the shared TrainingClientBase
 * pipeline. Each call comes as a pair of overloads. The one without a token forwards
 * CancellationToken.None. The token overload builds the path from a WellKnownRoutes entry, adds
 * any query pairs with WithQuery, and hands the method, path, body and token to SendAsync. Reads
 * pass a null body and name the result type SendAsync should produce.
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
    /// Body-part categories, their workouts, and the individual workouts the member completed.
    /// </summary>
    public class BodyPartsClient : TrainingClientBase, IBodyPartsClient
    {
        public BodyPartsClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<List<FitnessTagData>> GetBodyPartCategoriesAsync()
            => GetBodyPartCategoriesAsync(CancellationToken.None);

        public Task<List<FitnessTagData>> GetBodyPartCategoriesAsync(CancellationToken cancellationToken)
            => SendAsync<List<FitnessTagData>>(HttpMethod.Get, Route(WellKnownRoutes.BodyParts.Categories), null, cancellationToken);

        public Task<BodyPartWorkoutsData> GetWorkoutsByBodyPartAsync(string bodyPartId)
            => GetWorkoutsByBodyPartAsync(bodyPartId, CancellationToken.None);

        /// <summary>
        /// The category id goes in the query string under the key bodyPartId, not in the path.
        /// </summary>
        public Task<BodyPartWorkoutsData> GetWorkoutsByBodyPartAsync(string bodyPartId, CancellationToken cancellationToken)
            => SendAsync<BodyPartWorkoutsData>(HttpMethod.Get, WithQuery(Route(WellKnownRoutes.BodyParts.Workouts), ("bodyPartId", bodyPartId)), null, cancellationToken);

        public Task<List<MemberCompletedIndividualWorkoutData>> GetMemberCompletedIndividualWorkoutsAsync(DateTime? fromDate, DateTime? toDate)
            => GetMemberCompletedIndividualWorkoutsAsync(fromDate, toDate, CancellationToken.None);

        /// <summary>
        /// Both date bounds are nullable and go to WithQuery as they are. The same route serves
        /// this GET and the POST below; only the HTTP method tells them apart.
        /// </summary>
        public Task<List<MemberCompletedIndividualWorkoutData>> GetMemberCompletedIndividualWorkoutsAsync(DateTime? fromDate, DateTime? toDate, CancellationToken cancellationToken)
            => SendAsync<List<MemberCompletedIndividualWorkoutData>>(HttpMethod.Get, WithQuery(Route(WellKnownRoutes.IndividualWorkouts.MemberCompleted), ("fromDate", fromDate), ("toDate", toDate)), null, cancellationToken);

        public Task SubmitMemberCompletedIndividualWorkoutAsync(MemberCompletedIndividualWorkoutData workout)
            => SubmitMemberCompletedIndividualWorkoutAsync(workout, CancellationToken.None);

        /// <summary>
        /// The completed workout is the request body, and the non-generic SendAsync returns no
        /// result.
        /// </summary>
        public Task SubmitMemberCompletedIndividualWorkoutAsync(MemberCompletedIndividualWorkoutData workout, CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Post, Route(WellKnownRoutes.IndividualWorkouts.MemberCompleted), workout, cancellationToken);
    }
}
