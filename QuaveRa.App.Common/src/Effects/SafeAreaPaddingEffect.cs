using Xamarin.Forms;

namespace QuaveRa.App.Common.Effects
{
    /// <summary>
    /// Resolves to the platform effect registered as "QuaveRa.SafeAreaPaddingEffect".
    /// </summary>
    public class SafeAreaPaddingEffect : RoutingEffect
    {
        public SafeAreaPaddingEffect() : base($"{nameof(QuaveRa)}.{nameof(SafeAreaPaddingEffect)}")
        {
        }
    }
}
