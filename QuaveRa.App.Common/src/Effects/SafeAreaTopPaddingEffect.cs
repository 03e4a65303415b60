using Xamarin.Forms;

namespace QuaveRa.App.Common.Effects
{
    /// <summary>
    /// Resolves to the platform effect registered as "QuaveRa.SafeAreaTopPaddingEffect".
    /// </summary>
    public class SafeAreaTopPaddingEffect : RoutingEffect
    {
        /// <summary>
        /// Padding for use where no safe-area inset is available; it defaults to zero.
        /// </summary>
        public Thickness Fallback { get; set; } = new Thickness(0);

        public SafeAreaTopPaddingEffect() : base($"{nameof(QuaveRa)}.{nameof(SafeAreaTopPaddingEffect)}")
        {
        }
    }
}
