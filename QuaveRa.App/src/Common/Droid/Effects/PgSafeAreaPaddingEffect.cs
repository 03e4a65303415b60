/*
 * Platform side of the safe-area padding effect on Android; attaching and detaching leave the
 * element unchanged.
 */
using QuaveRa.App.Common.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace QuaveRa.App.Common.Droid.Effects
{
    class PgSafeAreaPaddingEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
        }

        protected override void OnDetached()
        {
        }
    }
}
