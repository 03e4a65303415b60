/*
 * Returns the equipment guide catalogue by handing the base client a key, a cache profile and a
 * delegate that fetches gateway categories, then wraps the model categories it gets back in an
 * Equipment.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.App.Member.Shared.Cache.Old;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.EquipmentGuides.Models;
using QuaveRa.App.Member.Shared.WellKnown;
using QuaveRa.Training.Api.Gateway.Clients;
using EquipmentCategory = QuaveRa.Training.Api.Gateway.EquipmentCategory;

namespace QuaveRa.App.Member.Shared.EquipmentGuides.CachedClient
{
    public class CachedEquipmentGuidesClient : BaseCachedClient, ICachedEquipmentGuidesClient
    {
        protected override string ApiName => "TAPI";

        /// <summary>
        /// The gateway client is kept only for the fetch delegate; the assistant and mapper go to
        /// the base.
        /// </summary>
        public CachedEquipmentGuidesClient(IEquipmentGuidesClient equipmentGuidesClient, IOfflineCacheAssistant offlineCacheAssistant, IMapper mapper)
            : base(offlineCacheAssistant, mapper)
        {
            _equipmentGuidesClient = equipmentGuidesClient;
        }

        public async Task<Equipment> GetEquipmentGuidesAsync(CancellationToken? cancellationToken = null)
        {
            // The generic arguments name the gateway list the delegate yields and the model list
            // that comes back.
            var equipment = await GetMappedDataFromMemoryCache<List<EquipmentCategory>, List<Models.EquipmentCategory>>(
                                 nameof(GetEquipmentGuidesAsync),
                                 WellKnownCacheProfiles.EquipmentGuides.GetEquipmentGuidesAsync,
                                 async () => await _equipmentGuidesClient.GetEquipmentGuidesAsync(cancellationToken ?? CancellationToken.None)
                             );

            return new Equipment(equipment);
        }

        readonly IEquipmentGuidesClient _equipmentGuidesClient;
    }
}
