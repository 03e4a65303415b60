/*
 * Fetches personal training data through the training gateway client and returns app model types,
 * handing each fetch to the inherited GetMappedDataFromMemoryCache helper. Each public method
 * passes the helper three things: a cache key, a cache profile and a delegate that calls the
 * gateway. The helper's two type arguments give the gateway type and the app type it maps to. The
 * gateway is only reached through that delegate. A null cancellation token is replaced by
 * CancellationToken.None before the gateway call.
 */
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.PersonalTraining.Models;
using QuaveRa.App.Member.Shared.WellKnown;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Gateway.Clients;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using AutoMapper;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.PersonalTraining.CachedClient
{
    public class CachedPersonalTrainingClient : BaseCachedClient, ICachedPersonalTrainingClient
    {
        private readonly IPersonalTrainersClient _personalTrainingClient;

        /// <summary>
        /// The API name the base client is given for this subclass.
        /// </summary>
        protected override string ApiName => "TAPI";

        public CachedPersonalTrainingClient(IPersonalTrainersClient personalTrainersClient,
                                            IOfflineCacheAssistant offlineCacheAssistant,
                                            IMapper mapper)
            : base(offlineCacheAssistant, mapper)
        {
            _personalTrainingClient = personalTrainersClient;
        }

        public async Task<PersonalTrainingOffering> GetPersonalTrainersAsync(CancellationToken? cancellationToken = null)
        {
            // The key is just the method name, because this call takes no arguments and so has
            // only one possible result to store.
            PersonalTrainingOffering personalTraining = await GetMappedDataFromMemoryCache<Offering, PersonalTrainingOffering>(
                nameof(GetPersonalTrainersAsync),
                WellKnownCacheProfiles.PersonalTraining.GetPersonalTrainers,
                async () => await _personalTrainingClient.GetPersonalTrainingOfferingAsync(cancellationToken ?? CancellationToken.None)
            );

            return personalTraining;
        }

        /// <summary>
        /// The gym id is appended to the cache key, so each gym's trainer list is stored and looked
        /// up separately. For example, gym 12 uses the key "GetPersonalTrainersProfilesAsync12".
        /// </summary>
        public async Task<List<PersonalTrainingTrainerProfileData>> GetPersonalTrainersProfilesAsync(int gymId,CancellationToken? cancellationToken = null)
        {
            List<PersonalTrainingTrainerProfileData> personalTrainerProfileData = await GetMappedDataFromMemoryCache<
                    List<PersonalTrainerProfileData>,
                    List<PersonalTrainingTrainerProfileData>>(
                    $"{nameof(GetPersonalTrainersProfilesAsync)}{gymId}",
                    WellKnownCacheProfiles.PersonalTraining.GetPersonalTrainerProfileData,
                    async () => await _personalTrainingClient.GetPersonalTrainersProfilesAsync(gymId, cancellationToken ?? CancellationToken.None)
                );

            return personalTrainerProfileData;
        }
    }
}
