// Stands in for Rg.Plugins.Popup's MoveAnimation: where a popup slides in from and out to, and how long each takes.
namespace Rg.Plugins.Popup.Animations
{
    public enum MoveAnimationOptions
    {
        Top,
        Bottom
    }

    public class MoveAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; }

        public MoveAnimationOptions PositionOut { get; set; }

        /// <summary>Milliseconds the popup takes to move in.</summary>
        public uint DurationIn { get; set; }

        /// <summary>Milliseconds the popup takes to move out.</summary>
        public uint DurationOut { get; set; }
    }
}
