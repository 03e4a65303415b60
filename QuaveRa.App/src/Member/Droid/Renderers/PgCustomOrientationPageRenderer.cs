/*
 * Locks the activity to the orientation a PgCustomOrientationPage asks for and hides the status
 * bar while the page's window is visible, then restores both when the window is gone.
 * OnElementChanged captures the requested orientation, and OnWindowVisibilityChanged switches
 * between the two states. The orientation in force before the first visible event, and the window
 * flags from before the status bar was hidden, are kept in fields so the Gone branch can put them
 * back.
 */
using System;
using Android.Content;
using Android.Views;
using AndroidX.AppCompat.App;
using QuaveRa.App.Common.Controls;
using Prism.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AndroidScreenOrientation = Android.Content.PM.ScreenOrientation;

namespace QuaveRa.App.Member.Droid.Renderers
{
    public class PgCustomOrientationPageRenderer : PageRenderer
    {
        /// <summary>
        /// Saved once before Fullscreen is added, so a repeated hide cannot overwrite them with
        /// already-modified flags.
        /// </summary>
        private WindowManagerFlags _originalFlags;
        private bool _originalFlagsSaved;
        private ScreenOrientation _screenOrientation;
        /// <summary>
        /// Unspecified means nothing has been captured yet. The first Visible event records the
        /// activity's orientation here, and later events keep it.
        /// </summary>
        private AndroidScreenOrientation _previousOrientation = AndroidScreenOrientation.Unspecified;

        public PgCustomOrientationPageRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement is PgCustomOrientationPage element)
            {
                // Read once per element change, so later changes to the page's ScreenOrientation
                // are not picked up here.
                _screenOrientation = element.ScreenOrientation;
            }
        }

        protected override void OnWindowVisibilityChanged(ViewStates visibility)
        {
            base.OnWindowVisibilityChanged(visibility);
            var activity = (Android.App.Activity)Context;

            switch (visibility)
            {
                case ViewStates.Gone:
                {
                    // Restores the captured orientation, falling back to Portrait when nothing was
                    // captured or the captured value was itself Unspecified.
                    activity.RequestedOrientation = _previousOrientation == AndroidScreenOrientation.Unspecified ? AndroidScreenOrientation.Portrait : _previousOrientation;
                    ShowStatusBar();
                    break;
                }
                case ViewStates.Visible:
                {
                    if (_previousOrientation == AndroidScreenOrientation.Unspecified)
                    {
                        _previousOrientation = activity.RequestedOrientation;
                    }
                    // Only Landscape maps to landscape; any other requested orientation becomes
                    // Portrait.
                    activity.RequestedOrientation = _screenOrientation == ScreenOrientation.Landscape ? AndroidScreenOrientation.Landscape : AndroidScreenOrientation.Portrait;
                    HideStatusBar();
                    break;
                }
            }
        }

        private void HideStatusBar()
        {
            var androidWindow = GetAndroidWindow();
            var attributes = new WindowManagerLayoutParams();
            attributes.CopyFrom(androidWindow.Attributes);
            if (!_originalFlagsSaved)
            {
                _originalFlags = attributes.Flags;
                _originalFlagsSaved = true;
            }
            attributes.Flags |= WindowManagerFlags.Fullscreen;
            androidWindow.Attributes = attributes;
        }

        private void ShowStatusBar()
        {
            var androidWindow = GetAndroidWindow();
            var attributes = new WindowManagerLayoutParams();
            attributes.CopyFrom(androidWindow.Attributes);
            attributes.Flags = _originalFlags;
            _originalFlagsSaved = false;
            androidWindow.Attributes = attributes;
        }

        private static IContainerProvider Container => QuaveRa.App.Common.Ioc.ContainerProvider.Container;

        private Android.Views.Window GetAndroidWindow()
        {
            // The window comes from the activity resolved from the container, not from this
            // renderer's Context.
            var androidActivity = Container.Resolve<AppCompatActivity>();
            return androidActivity.Window;
        }
    }
}
