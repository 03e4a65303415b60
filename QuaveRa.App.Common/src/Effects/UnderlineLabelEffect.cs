using Xamarin.Forms;

namespace QuaveRa.App.Common.Effects
{
    /// <summary>
    /// Resolves to the platform effect registered as "QuaveRa.UnderlineLabelEffect".
    /// </summary>
    public class UnderlineLabelEffect : RoutingEffect
    {
        public UnderlineLabelEffect() : base($"{nameof(QuaveRa)}.{nameof(UnderlineLabelEffect)}")
        {
        }
    }
}
