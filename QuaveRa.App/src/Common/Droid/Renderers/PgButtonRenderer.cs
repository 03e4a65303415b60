/*
 * Maps touches on a PgButton's native button to the element's pressed and released calls, and
 * raises the click itself when the finger lifts. The touch handler is attached for each new
 * element and detached from the old one. Text is left in its own casing instead of forced caps.
 */
using System;
using Android.Content;
using Android.Views;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;

namespace QuaveRa.App.Common.Droid.Renderers
{
    public class PgButtonRenderer : Xamarin.Forms.Platform.Android.AppCompat.ButtonRenderer
    {
        private bool       _disposed;
        private PgButton _xfButton;

        public PgButtonRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                return;
            }

            // Detaching before attaching keeps the handler from being added twice when the element
            // is swapped.
            if (e.OldElement != null)
            {
                Control.Touch -= Control_Touch;
            }

            if (e.NewElement != null)
            {
                Control.Touch += Control_Touch;
                _xfButton     =  e.NewElement as PgButton;

                if (_xfButton != null)
                {
                    // Stops Android's default all-caps styling of button text, but only for
                    // PgButton elements.
                    Control.SetAllCaps(false);
                }
            }
        }

        private void Control_Touch(object sender, TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _xfButton.OnPressed();
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _xfButton.OnReleased();
                // Up ends the pressed state first and then fires the click, so the click follows
                // the release.
                Control.PerformClick();
            }
            else if (e.Event.Action == MotionEventActions.Cancel)
            {
                // A cancelled gesture clears the pressed state without clicking.
                _xfButton.OnReleased();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // The flag makes repeated Dispose calls no-ops. The handler and element reference are
            // dropped only on an explicit dispose.
            if (disposing)
            {
                _xfButton = null;

                if (Control != null)
                {
                    Control.Touch -= Control_Touch;
                }
            }

            _disposed = true;

            base.Dispose(disposing);
        }
    }
}
