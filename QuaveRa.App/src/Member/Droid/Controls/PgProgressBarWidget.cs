/*
 * Android progress bar whose constructors pass straight to the base ProgressBar. It overrides
 * state restoration so that a saved state the bar can't apply does not throw.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace QuaveRa.App.Member.Droid.Controls
{
    public class PgProgressBarWidget : ProgressBar
    {
        public PgProgressBarWidget(Context context)
            : base(context)
        {
        }

        public PgProgressBarWidget(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public PgProgressBarWidget(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public PgProgressBarWidget(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        /// <summary>
        /// Used by the Xamarin.Android runtime to wrap an existing Java instance from its JNI
        /// handle.
        /// </summary>
        protected PgProgressBarWidget(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override void OnRestoreInstanceState(IParcelable state)
        {
            try
            {
                // Restoring from the parcel the system saved can throw when that parcel doesn't
                // fit this view.
                base.OnRestoreInstanceState(state);
            }
            // https://stackoverflow.com/questions/9563775/incompatibleclasschangeerror-in-android-os-parcel-classcastexception
            catch
            {
                // On any failure, the bar saves its current state and restores from that instead,
                // so restoration finishes without an exception.
                base.OnRestoreInstanceState(OnSaveInstanceState());
            }
        }
    }
}
