/*
 * Plays audio from a URL through the injected MediaManager and turns player state changes into
 * BgAudioPlayerStatus events on the Prism event aggregator. InitializeAsync has to run first: it
 * stores the title and category and hooks the state handler. PlayAsync then starts, restarts or
 * resumes playback, depending on whether the URL matches the one it last started. On buffering or
 * loading, the handler writes the title and category onto the current queue item once, and asks
 * the helper to keep the playback controls shown. CloseAsync forgets the URL, clears the metadata
 * and queue, unhooks the handler from CrossMediaManager.Current, disposes it and dismisses the
 * notification.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MediaManager;
using MediaManager.Player;
using MediaManager.Playback;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Helpers.MediaPlayers;
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Services.MediaPlayers
{
    public class BaseflowAudioPlayerService : IBackgroundAudioPlayerService
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IBaseflowAudioPlayerHelper _baseflowAudioPlayerHelper;
        private readonly IMediaManager _manager;

        private string _title;
        private string _category;
        /// <summary>
        /// Set once the title and artist have been written to the current queue item.
        /// InitializeAsync and ClearMetadata reset it, so the next buffering or loading state
        /// writes them again.
        /// </summary>
        private bool _isMetadataInitialized;

        /// <summary>
        /// URL that PlayAsync last started, used to tell new media from a restart or resume.
        /// CloseAsync clears it, so the same URL counts as new afterwards.
        /// </summary>
        protected string _url;

        public BaseflowAudioPlayerService(
            IEventAggregator eventAggregator,
            IBaseflowAudioPlayerHelper baseflowAudioPlayerHelper,
            IMediaManager manager)
        {
            _eventAggregator = eventAggregator;
            _baseflowAudioPlayerHelper = baseflowAudioPlayerHelper;
            _manager = manager;
        }

        public Task InitializeAsync(string title, string category)
        {
            // Reset so the new title and category are applied on the next buffering or loading
            // state, even if metadata was already written for earlier media.
            _isMetadataInitialized = false;
            _title = title;
            _category = category;

            // IMPORTANT: Unsubscribe "potentially" to prevent duplicate flooding
            _manager.StateChanged -= Current_StateChanged;
            _manager.StateChanged += Current_StateChanged;

            return Task.CompletedTask;
        }

        public async Task PlayAsync(string url, bool restartIfAlreadyPlaying = false, bool resumeIfPaused = true)
        {
            // If already same media...
            if (_url == url)
            {
                // Just replay if needed.
                if (restartIfAlreadyPlaying
                    && _manager.IsPlaying()
                    || _manager.State == MediaPlayerState.Failed)
                {
                    // Reached because && binds tighter than ||. A Failed player is rebuilt and
                    // replayed even when restartIfAlreadyPlaying is false, while a playing one is
                    // replayed only when a restart is asked for.
                    var item = await _manager.Extractor.CreateMediaItem(url);
                    item.MediaType = MediaManager.Library.MediaType.Audio;
                    await _manager.Play(item);
                }
                // ... or just resume playback if needed.
                else if (resumeIfPaused && _manager.State == MediaPlayerState.Paused)
                {
                    // PlayPause toggles, and it is only reached in the Paused state, so here it
                    // resumes.
                    await _manager.PlayPause();
                }

                // Same URL in any other case, for example playing with no restart requested,
                // leaves the player untouched.
                return;
            }

            // ... else if is a new media, then play it
            _url = url;
            // Each created item has its MediaType forced to Audio before it is played.
            var mediaItem = await _manager.Extractor.CreateMediaItem(url);
            mediaItem.MediaType = MediaManager.Library.MediaType.Audio;
            await _manager.Play(mediaItem);
        }

        private void Current_StateChanged(object sender, MediaManager.Playback.StateChangedEventArgs e)
        {
            // Playing only publishes its status. Buffering and Loading also apply metadata and
            // show the controls. Every other state is ignored and publishes nothing.
            var interestingState = false;
            switch (e.State)
            {
                case MediaPlayerState.Playing:
                    _eventAggregator.GetEvent<BgAudioPlayerEvent>().Publish(BgAudioPlayerStatus.Playing);
                    break;

                case MediaPlayerState.Buffering:
                    _eventAggregator.GetEvent<BgAudioPlayerEvent>().Publish(BgAudioPlayerStatus.Buffering);
                    interestingState = true;
                    break;

                case MediaPlayerState.Loading:
                    _eventAggregator.GetEvent<BgAudioPlayerEvent>().Publish(BgAudioPlayerStatus.Loading);
                    interestingState = true;
                    break;
            }

            if (interestingState)
            {
                InitializeMetadata();
                _baseflowAudioPlayerHelper.AlwaysShowPlaybackControls();
            }
        }

        /// <summary>
        /// Puts the stored title in Title and the category in Artist on the current queue item.
        /// This happens at most once until the flag is reset.
        /// </summary>
        private void InitializeMetadata()
        {
            // Only once
            if (_isMetadataInitialized)
            {
                return;
            }

            // Change Title and Artist
            CrossMediaManager.Current.Queue.Current.Title = _title;
            CrossMediaManager.Current.Queue.Current.Artist = _category;

            _isMetadataInitialized = true;
        }

        /// <summary>
        /// Nulls the title and artist on the current item, if there is one, then empties the queue
        /// and resets the flag.
        /// </summary>
        private void ClearMetadata()
        {
            // Clean queue
            if (CrossMediaManager.Current.Queue.Current != null)
            {
                CrossMediaManager.Current.Queue.Current.Title = null;
                CrossMediaManager.Current.Queue.Current.Artist = null;
            }

            CrossMediaManager.Current.Queue.Clear();
            _isMetadataInitialized = false;
        }

        public async Task StopAsync()
        {
            // Stopping keeps _url, the metadata and the subscription, so a later PlayAsync with
            // the same URL goes through the same-media branch.
            await CrossMediaManager.Current.Stop();
        }

        public Task CloseAsync()
        {
            // Cleared so that the next PlayAsync treats any URL as new media.
            _url = null;
            ClearMetadata();

            // Unsubscribe to not receiving changes after closing notification
            CrossMediaManager.Current.StateChanged -= Current_StateChanged;

            // Close notification
            CrossMediaManager.Current.Dispose();
            _baseflowAudioPlayerHelper.DismissNotification();

            return Task.CompletedTask;
        }
    }
}
