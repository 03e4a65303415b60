using Xamarin.Forms;

namespace QuaveRa.App.Common.Effects
{
    /// <summary>
    /// The effect name "QuaveRa.CachedImageLocalResourceEffect" must match the name the platform
    /// effect is exported under.
    /// </summary>
    public class CachedImageLocalResourceEffect : RoutingEffect
    {
        public CachedImageLocalResourceEffect() : base($"{nameof(QuaveRa)}.{nameof(CachedImageLocalResourceEffect)}")
        {
        }
    }
}
