/*
 * Xamarin.Forms renderer that shows a PgVideoPlayer through an Android VideoView centred inside a
 * RelativeLayout. The forms element controls it in two ways: through property changes for source,
 * transport controls and position, and through play, pause, stop and status-update events. The
 * renderer pushes duration, status and position back to the element. _isPrepared is set by the
 * VideoView's Prepared callback and reset whenever a new source is set, and it decides whether a
 * status poll reports NotReady. Event handlers are attached for each new element and detached when
 * the element changes and in Dispose.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Widget;
using QuaveRa.App.Common.Controls.VideoControl;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace QuaveRa.App.Member.Droid.Renderers
{
    public class PgVideoPlayerRenderer : ViewRenderer<PgVideoPlayer, RelativeLayout>
    {
        private VideoView _videoView;
        private MediaController _mediaController;
        /// <summary>
        /// False until the current source fires Prepared; OnUpdateStatus reports NotReady while it
        /// is false.
        /// </summary>
        private bool _isPrepared;

        public PgVideoPlayerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<PgVideoPlayer> args)
        {
            base.OnElementChanged(args);

            // subscribe to events from  PgVideoPlayer
            if (args.NewElement != null)
            {
                // instantiate the native control and assign it to the Control property with
                // the SetNativeControl method
                if (Control == null)
                {
                    // The native views are built only once. Later element changes reuse them and
                    // only reapply settings, source and subscriptions.
                    _videoView = new VideoView(Context);

                    var relativeLayout = new RelativeLayout(Context);

                    relativeLayout.AddView(_videoView);

                    // Full width, with height following the video's own size, centred both ways
                    // inside the layout.
                    var layoutParams = new RelativeLayout.LayoutParams(LayoutParams.MatchParent,
                        LayoutParams.WrapContent);

                    // center in parent
                    layoutParams.AddRule(LayoutRules.CenterInParent);

                    _videoView.LayoutParameters = layoutParams;

                    _videoView.Prepared += OnVideoViewPrepared;

                    SetNativeControl(relativeLayout);
                }
                // Both calls use _videoView, so they have to come after the native control exists.
                SetAreTransportControlsEnabled();

                SetSource();
                
                args.NewElement.UpdateStatus += OnUpdateStatus;
                args.NewElement.PlayRequested += OnPlayRequested;
                args.NewElement.PauseRequested += OnPauseRequested;
                args.NewElement.StopRequested += OnStopRequested;
            }
            // unsubscribe
            if (args.OldElement != null)
            {
                args.OldElement.UpdateStatus -= OnUpdateStatus;
                args.OldElement.PlayRequested -= OnPlayRequested;
                args.OldElement.PauseRequested -= OnPauseRequested;
                args.OldElement.StopRequested -= OnStopRequested;
            }

        }

        protected override void Dispose(bool disposing)
        {
            // _videoView exists only if the native control was built here, so both are checked
            // before the Prepared handler is detached.
            if (Control != null && _videoView != null)
            {
                _videoView.Prepared -= OnVideoViewPrepared;
            }

            if (Element != null)
            {
                Element.UpdateStatus -= OnUpdateStatus;
                Element.PlayRequested -= OnPlayRequested;
                Element.PauseRequested -= OnPauseRequested;
                Element.StopRequested -= OnStopRequested;
            }

            base.Dispose(disposing);
        }

        private void OnVideoViewPrepared(object sender, EventArgs args)
        {
            // VideoView.Duration is in milliseconds; for example, 90000 becomes a Duration of 1
            // minute 30 seconds.
            _isPrepared = true;

            ((IVideoPlayerController)Element).Duration = TimeSpan.FromMilliseconds(_videoView.Duration);
        }
        
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(sender, args);

            // Position changes are also echoed back by OnUpdateStatus, so a seek happens only when
            // the element and the player differ by more than one second. For example, the element
            // at 12.3 s and the player at 12.5 s are left alone, but the element set to 60 s while
            // the player is at 12.5 s seeks to 60000 ms.
            if (args.PropertyName == PgVideoPlayer.AreTransportControlsEnabledProperty.PropertyName)
            {
                SetAreTransportControlsEnabled();
            }
            else if (args.PropertyName == PgVideoPlayer.SourceProperty.PropertyName)
            {
                SetSource();
            }
            else if(args.PropertyName == PgVideoPlayer.PositionProperty.PropertyName)
            {
                // ignore if we drive the Position with an update from the native control
                if (Math.Abs(_videoView.CurrentPosition - Element.Position.TotalMilliseconds) > 1000)
                {
                    // Position was updated explicitly
                    _videoView.SeekTo((int)Element.Position.TotalMilliseconds);
                }
            }
        }


        private void SetAreTransportControlsEnabled()
        {
            if (Element.AreTransportControlsEnabled)
            {
                // Each time controls are enabled, a new controller is created and linked both ways
                // with the VideoView.
                _mediaController = new MediaController(Context);
                _mediaController.SetMediaPlayer(_videoView);

                _videoView.SetMediaController(_mediaController);
            }
            else
            {
                // Unlinking both sides drops the connection between controller and player before
                // the reference is cleared.
                _videoView.SetMediaController(null);
                if (_mediaController != null)
                {
                    _mediaController.SetMediaPlayer(null);
                    _mediaController = null;
                }
            }
        }

        private void SetSource()
        {
            // A new source must fire Prepared again before a status poll can report Playing or
            // Paused.
            _isPrepared = false;

            bool hasSetSource = false;

            // Only a UriVideoSource with a non-blank URI sets a new video. Anything else keeps the
            // view's current video and skips auto-play.
            if (Element.Source is UriVideoSource)
            {
                var uri = (Element.Source as UriVideoSource).Uri;
                if (!string.IsNullOrWhiteSpace(uri))
                {
                    _videoView.SetVideoURI(Android.Net.Uri.Parse(uri));
                    hasSetSource = true;
                }
            }

            if (hasSetSource && Element.AutoPlay)
            {
                // VideoView accepts Start before preparation and begins playing once prepared.
                _videoView.Start();
            }
        }
        
        private void OnUpdateStatus(object sender, EventArgs args)
        {
            // NotReady before preparation; after that, Playing or Paused according to IsPlaying.
            VideoStatus status = VideoStatus.NotReady;

            if (_isPrepared)
            {
                status = _videoView.IsPlaying ?
                    VideoStatus.Playing : VideoStatus.Paused;
            }
            ((IVideoPlayerController)Element).Status = status;

            // Written back through SetValueFromRenderer. The one-second check in
            // OnElementPropertyChanged keeps this echo from causing a seek.
            var controllerPosition = TimeSpan.FromMilliseconds(_videoView.CurrentPosition);
            ((IElementController)Element).SetValueFromRenderer(PgVideoPlayer.PositionProperty, controllerPosition);
        }

        private void OnPlayRequested(object sender, EventArgs args)
        {
            _videoView.Start();
        }

        private void OnPauseRequested(object sender, EventArgs args)
        {
            _videoView.Pause();
        }

        private void OnStopRequested(object sender, EventArgs args)
        {
            // StopPlayback stops and releases the VideoView's underlying media player.
            _videoView.StopPlayback();
        }
    }
}
