using QuaveRa.Training.Api.Client.Contracts;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.Training.Api.Client.Gateway.Clients
{
    [GeneratedCode("NSwag", "13.1.2.0 (NJsonSchema v10.0.24.0 (Newtonsoft.Json v12.0.0.0))")]
    public interface IVideosClient
    {
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<VideoData>> GetInfoAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<VideoData>> GetInfoAsync(CancellationToken cancellationToken);

        /// <return>Success</return>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<VideoData>> GetPopularInfoAsync();

        /// <return>Success</return>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<VideoData>> GetPopularInfoAsync(CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<MetadataData> GetMetadataAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<MetadataData> GetMetadataAsync(CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<VideoMemberVideoData>> GetMemberVideosAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<VideoMemberVideoData>> GetMemberVideosAsync(CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<VideoMemberVideoData>> PostMemberVideosAsync(IEnumerable<VideoMemberVideoUpdateData> videos);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<VideoMemberVideoData>> PostMemberVideosAsync(IEnumerable<VideoMemberVideoUpdateData> videos, CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<VideoMemberVideoViewedData>> GetMemberVideosViewedAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<List<VideoMemberVideoViewedData>> GetMemberVideosViewedAsync(CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<VideoMemberVideoViewedData> PostMemberVideoViewedAsync(VideoMemberVideoViewedUpdateData video);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        Task<VideoMemberVideoViewedData> PostMemberVideoViewedAsync(VideoMemberVideoViewedUpdateData video, CancellationToken cancellationToken);
    }
}
