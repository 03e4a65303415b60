/*
 * Reads personal-trainer data with three GETs through TrainingClientBase. Each overload without a
 * token forwards CancellationToken.None to the overload that builds the route and calls SendAsync
 * with no body.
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
    /// Personal trainers: the promotion, the profiles at a gym and the personal training offer.
    /// </summary>
    public class PersonalTrainersClient : TrainingClientBase, IPersonalTrainersClient
    {
        public PersonalTrainersClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<PersonalTraining> GetPersonalTrainerPromoAsync()
            => GetPersonalTrainerPromoAsync(CancellationToken.None);

        /// <summary>
        /// The PersonalTrainers root route returns the promotion as a single PersonalTraining
        /// object.
        /// </summary>
        public Task<PersonalTraining> GetPersonalTrainerPromoAsync(CancellationToken cancellationToken)
            => SendAsync<PersonalTraining>(HttpMethod.Get, Route(WellKnownRoutes.PersonalTrainers.Root), null, cancellationToken);

        public Task<List<PersonalTrainerProfileData>> GetPersonalTrainersProfilesAsync(int gymId)
            => GetPersonalTrainersProfilesAsync(gymId, CancellationToken.None);

        /// <summary>
        /// The gym id goes in the query string under gymId. Because the parameter is an int, a
        /// value is always sent, so there is no way to call this without a gym.
        /// </summary>
        public Task<List<PersonalTrainerProfileData>> GetPersonalTrainersProfilesAsync(int gymId, CancellationToken cancellationToken)
            => SendAsync<List<PersonalTrainerProfileData>>(HttpMethod.Get, WithQuery(Route(WellKnownRoutes.PersonalTrainers.Profiles), ("gymId", gymId)), null, cancellationToken);

        public Task<Offering> GetPersonalTrainingOfferingAsync()
            => GetPersonalTrainingOfferingAsync(CancellationToken.None);

        /// <summary>
        /// This route comes from the PersonalTraining group, not PersonalTrainers like the other
        /// two calls, and is read as an Offering.
        /// </summary>
        public Task<Offering> GetPersonalTrainingOfferingAsync(CancellationToken cancellationToken)
            => SendAsync<Offering>(HttpMethod.Get, Route(WellKnownRoutes.PersonalTraining.Offering), null, cancellationToken);
    }
}
