using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.Training.Api.Client.Contracts;
using QuaveRa.Training.Api.Gateway.Clients;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    /// <summary>
    /// The videos client, answered from the cache where it can be; the short forms are the ones
    /// the app's services call.
    /// </summary>
    public interface ICachedVideosClient : IVideosClient
    {
        Task<List<VideoMemberVideoViewedData>> GetMemberVideosViewedAsync(CancellationToken cancellationToken);

        Task<List<VideoMemberVideoViewedData>> GetMemberVideosViewedAsync() => GetMemberVideosViewedAsync(CancellationToken.None);

        Task<List<VideoData>> GetAllWorkoutsAsync() => GetInfoAsync();

        Task<List<VideoData>> GetPopularWorkoutsAsync() => GetPopularInfoAsync();
    }
}
