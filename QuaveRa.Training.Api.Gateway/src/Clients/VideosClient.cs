/*
 * Wraps the video endpoints in the same overload pattern as the other clients: each call without a
 * token forwards CancellationToken.None, and the other picks the verb, route and body and defers
 * to the base SendAsync. The member route serves both the list read and the batch POST. The member
 * viewed route serves both the filtered read and the single-view POST.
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
    /// On-demand videos: the catalogue, popular videos, metadata and the member's videos and viewings.
    /// </summary>
    public class VideosClient : TrainingClientBase, IVideosClient
    {
        public VideosClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<List<VideoData>> GetInfoAsync()
            => GetInfoAsync(CancellationToken.None);

        public Task<List<VideoData>> GetInfoAsync(CancellationToken cancellationToken)
            => SendAsync<List<VideoData>>(HttpMethod.Get, Route(WellKnownRoutes.Videos.Info), null, cancellationToken);

        public Task<List<VideoData>> GetPopularInfoAsync()
            => GetPopularInfoAsync(CancellationToken.None);

        public Task<List<VideoData>> GetPopularInfoAsync(CancellationToken cancellationToken)
            => SendAsync<List<VideoData>>(HttpMethod.Get, Route(WellKnownRoutes.Videos.InfoPopular), null, cancellationToken);

        public Task<MetadataData> GetMetadataAsync()
            => GetMetadataAsync(CancellationToken.None);

        public Task<MetadataData> GetMetadataAsync(CancellationToken cancellationToken)
            => SendAsync<MetadataData>(HttpMethod.Get, Route(WellKnownRoutes.Videos.Metadata), null, cancellationToken);

        public Task<List<VideoMemberVideoData>> GetMemberVideosAsync()
            => GetMemberVideosAsync(CancellationToken.None);

        public Task<List<VideoMemberVideoData>> GetMemberVideosAsync(CancellationToken cancellationToken)
            => SendAsync<List<VideoMemberVideoData>>(HttpMethod.Get, Route(WellKnownRoutes.Videos.Member), null, cancellationToken);

        public Task<List<VideoMemberVideoData>> PostMemberVideosAsync(IEnumerable<VideoMemberVideoUpdateData> videos)
            => PostMemberVideosAsync(videos, CancellationToken.None);

        /// <summary>
        /// The sequence is serialized as one JSON array body, so an empty sequence sends []; the
        /// reply list is deserialized as the result.
        /// </summary>
        public Task<List<VideoMemberVideoData>> PostMemberVideosAsync(IEnumerable<VideoMemberVideoUpdateData> videos, CancellationToken cancellationToken)
            => SendAsync<List<VideoMemberVideoData>>(HttpMethod.Post, Route(WellKnownRoutes.Videos.Member), videos, cancellationToken);

        public Task<List<VideoMemberVideoViewedData>> GetMemberVideosViewedAsync(IEnumerable<string> targets)
            => GetMemberVideosViewedAsync(targets, CancellationToken.None);

        /// <summary>
        /// Each target becomes its own targets= pair, so ["v1", "v2"] gives
        /// ?targets=v1&amp;targets=v2; a null sequence sends no query and null items are skipped.
        /// </summary>
        public Task<List<VideoMemberVideoViewedData>> GetMemberVideosViewedAsync(IEnumerable<string> targets, CancellationToken cancellationToken)
            => SendAsync<List<VideoMemberVideoViewedData>>(HttpMethod.Get, WithQuery(Route(WellKnownRoutes.Videos.MemberViewed), ("targets", targets)), null, cancellationToken);

        public Task<VideoMemberVideoViewedData> PostMemberVideoViewedAsync(VideoMemberVideoViewedUpdateData video)
            => PostMemberVideoViewedAsync(video, CancellationToken.None);

        /// <summary>
        /// One viewing is posted as a JSON object, unlike the batch member-video call, and the
        /// reply is read as a single record.
        /// </summary>
        public Task<VideoMemberVideoViewedData> PostMemberVideoViewedAsync(VideoMemberVideoViewedUpdateData video, CancellationToken cancellationToken)
            => SendAsync<VideoMemberVideoViewedData>(HttpMethod.Post, Route(WellKnownRoutes.Videos.MemberViewed), video, cancellationToken);
    }
}
