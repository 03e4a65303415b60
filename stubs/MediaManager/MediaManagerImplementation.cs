// Stand-in for MediaManager's device player: no sound is made, but the state and queue change, and StateChanged is raised,
// as a player's would.
using System;
using System.IO;
using System.Threading.Tasks;
using MediaManager.Library;
using MediaManager.Media;
using MediaManager.Playback;
using MediaManager.Player;

namespace MediaManager
{
    internal sealed class MediaManagerImplementation : IMediaManager
    {
        private readonly object _sync = new object();

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public MediaPlayerState State { get; private set; } = MediaPlayerState.Stopped;

        public MediaExtractor Extractor { get; } = new MediaExtractor();

        public MediaQueue Queue { get; } = new MediaQueue();

        public Task Play(MediaItem mediaItem)
        {
            if (mediaItem == null)
            {
                throw new ArgumentNullException(nameof(mediaItem));
            }

            Queue.ReplaceWith(mediaItem);
            Start(mediaItem);
            return Task.CompletedTask;
        }

        public Task PlayPause()
        {
            switch (State)
            {
                case MediaPlayerState.Playing:
                case MediaPlayerState.Buffering:
                    SetState(MediaPlayerState.Paused);
                    break;
                case MediaPlayerState.Paused:
                    SetState(MediaPlayerState.Playing);
                    break;
                case MediaPlayerState.Stopped:
                case MediaPlayerState.Failed:
                    if (Queue.Current != null)
                    {
                        Start(Queue.Current);
                    }

                    break;
            }

            return Task.CompletedTask;
        }

        public Task Stop()
        {
            SetState(MediaPlayerState.Stopped);
            return Task.CompletedTask;
        }

        /// <summary>Releases the player: playback stops and the queue is emptied; a later Play starts afresh.</summary>
        public void Dispose()
        {
            SetState(MediaPlayerState.Stopped);
            Queue.Clear();
        }

        /// <summary>Loading, then Buffering and Playing for a source a player could open (http, https, or an existing file), else Failed.</summary>
        private void Start(MediaItem item)
        {
            SetState(MediaPlayerState.Loading);
            if (!CanOpen(item.MediaUri))
            {
                SetState(MediaPlayerState.Failed);
                return;
            }

            SetState(MediaPlayerState.Buffering);
            // Playing is set at once, with no media read. A device player reports Buffering and
            // Playing later, as the source actually opens, and fails only when it cannot read it.
            SetState(MediaPlayerState.Playing);
        }

        private static bool CanOpen(string mediaUri)
        {
            if (!Uri.TryCreate(mediaUri, UriKind.Absolute, out var uri))
            {
                return File.Exists(mediaUri);
            }

            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || (uri.IsFile && File.Exists(uri.LocalPath));
        }

        private void SetState(MediaPlayerState state)
        {
            lock (_sync)
            {
                if (State == state)
                {
                    return;
                }

                State = state;
            }

            StateChanged?.Invoke(this, new StateChangedEventArgs(state));
        }
    }
}
