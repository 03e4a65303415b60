using Xamarin.Forms;

namespace QuaveRa.App.Common.Effects
{
    /// <summary>
    /// Resolves to the platform effect registered as "QuaveRa.SafeAreaBottomPaddingEffect".
    /// </summary>
    public class SafeAreaBottomPaddingEffect : RoutingEffect
    {
        /// <summary>
        /// Padding for use where no safe-area inset is available; it defaults to zero.
        /// </summary>
        public Thickness Fallback { get; set; } = new Thickness(0);

        public SafeAreaBottomPaddingEffect() : base($"{nameof(QuaveRa)}.{nameof(SafeAreaBottomPaddingEffect)}")
        {
        }
    }
}
