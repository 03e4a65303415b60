// Stand-in for MediaManager's entry point, player contract and its IsPlaying extension.
using System;
using System.Threading.Tasks;
using MediaManager.Library;
using MediaManager.Media;
using MediaManager.Playback;
using MediaManager.Player;

namespace MediaManager
{
    public static class CrossMediaManager
    {
        private static readonly Lazy<IMediaManager> Implementation = new Lazy<IMediaManager>(() => new MediaManagerImplementation());

        /// <summary>The one player of the app.</summary>
        public static IMediaManager Current => Implementation.Value;
    }

    public interface IMediaManager : IDisposable
    {
        event EventHandler<StateChangedEventArgs> StateChanged;

        MediaPlayerState State { get; }

        MediaExtractor Extractor { get; }

        MediaQueue Queue { get; }

        /// <summary>Replaces the queue with the item and starts playing it.</summary>
        Task Play(MediaItem mediaItem);

        /// <summary>Pauses what plays, or plays what is paused or stopped.</summary>
        Task PlayPause();

        Task Stop();
    }

    public static class MediaManagerExtensions
    {
        public static bool IsPlaying(this IMediaManager mediaManager)
        {
            return mediaManager.State == MediaPlayerState.Playing || mediaManager.State == MediaPlayerState.Buffering;
        }
    }
}

namespace MediaManager.Player
{
    public enum MediaPlayerState
    {
        Stopped,
        Loading,
        Buffering,
        Playing,
        Paused,
        Failed
    }
}

namespace MediaManager.Playback
{
    using MediaManager.Player;

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(MediaPlayerState state)
        {
            State = state;
        }

        public MediaPlayerState State { get; }
    }
}
