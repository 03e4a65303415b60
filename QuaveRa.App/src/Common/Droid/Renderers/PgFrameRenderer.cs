/*
 * Makes a PgFrame act like a button. A touch scales it down, lifting the finger scales it back and
 * fires the frame's tap, and each state change is reported to ButtonStateChangedCommand. The touch
 * handler is moved from the old element to the new one on each element change. The renderer also
 * exposes its Element through IElementAccessor.
 */
using System;
using Android.Content;
using QuaveRa.App.Common.Accessors;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;
using AView = Android.Views.View;

namespace QuaveRa.App.Common.Droid.Renderers
{
    public class PgFrameRenderer : Xamarin.Forms.Platform.Android.AppCompat.FrameRenderer, IElementAccessor
    {
        public PgFrameRenderer(Context context) : base(context){}

        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                Control.Touch -= CustomButtonOnTouch;
            }

            if (e.NewElement != null)
            {
                Control.Touch += CustomButtonOnTouch;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Control.Touch -= CustomButtonOnTouch;
            }

            base.Dispose(disposing);
        }

        private void CustomButtonOnTouch(object sender, AView.TouchEventArgs touchEventArgs)
        {
            var frame = Element as PgFrame;

            // Unless Command exists and CanExecute returns true for CommandParameter, every touch
            // is ignored: there is no animation, no tap and no state report.
            if (frame.Command?.CanExecute(frame.CommandParameter) != true)
            {
                return;
            }

            switch (touchEventArgs.Event.Action)
            {
                case Android.Views.MotionEventActions.Down:
                    // Shrinks to TapAnimationScale over 30 ms, then reports the pressed state as
                    // true if the command accepts it.
                    Element.ScaleTo(frame.TapAnimationScale, 30, Easing.CubicOut);
                    if (frame.ButtonStateChangedCommand?.CanExecute(true) == true)
                    {
                        frame.ButtonStateChangedCommand.Execute(true);
                    }
                    break;
                case Android.Views.MotionEventActions.Up:
                    Element.ScaleTo(1, 30, Easing.CubicIn);

                    // The tap is raised only on Up, after the scale-back starts.
                    frame.OnFrameTapped(frame);
                    if (frame.ButtonStateChangedCommand?.CanExecute(false) == true)
                    {
                        frame.ButtonStateChangedCommand.Execute(false);
                    }
                    break;
                case Android.Views.MotionEventActions.Cancel:
                    // Cancel restores the scale and reports false, but raises no tap.
                    Element.ScaleTo(1, 30, Easing.CubicIn);
                    if (frame.ButtonStateChangedCommand?.CanExecute(false) == true)
                    {
                        frame.ButtonStateChangedCommand.Execute(false);
                    }
                    break;
            }
        }

        public Element ElementAccess => Element;
    }
}
