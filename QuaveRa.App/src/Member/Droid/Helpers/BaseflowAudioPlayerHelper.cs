/*
 * Tunes the media manager's Android player. One method keeps its playback controls on screen; the
 * other cancels its foreground notification through the system NotificationManager.
 */
using Android.App;
using Android.Content;
using Com.Google.Android.Exoplayer2.UI;
using MediaManager;
using QuaveRa.App.Member.Shared.Helpers.MediaPlayers;

namespace QuaveRa.App.Member.Droid.Helpers
{
    public class BaseflowAudioPlayerHelper : IBaseflowAudioPlayerHelper
    {
        private readonly Context _context;
        /// <summary>
        /// Must equal the ID the media library uses for its foreground notification, or Cancel
        /// would target a different notification.
        /// </summary>
        private const int _foregroundNotificationId = 1; // This is fixed in Baseflow code

        public BaseflowAudioPlayerHelper(Context context)
        {
            _context = context;
        }

        /// <summary>
        /// A timeout of 0, with hiding on touch turned off, keeps the ExoPlayer controller visible.
        /// The cast assumes the player view is an ExoPlayer PlayerView.
        /// </summary>
        public void AlwaysShowPlaybackControls()
        {
            ((PlayerView)CrossMediaManager.Android.AndroidMediaPlayer.PlayerView).ControllerShowTimeoutMs = 0;
            ((PlayerView)CrossMediaManager.Android.AndroidMediaPlayer.PlayerView).ControllerHideOnTouch = false;
        }

        public void DismissNotification()
        {
            var notificationManager = ((NotificationManager)_context.GetSystemService(Context.NotificationService));
            notificationManager.Cancel(_foregroundNotificationId);
        }
    }
}
