/*
 * The touch phases a pointer can report, from entering and pressing through to cancellation.
 */
namespace QuaveRa.App.Common.Effects.TouchEffect
{
    public enum TouchActionType
    {
        Entered,
        Pressed,
        Moved,
        Released,
        Exited,
        Cancelled,
    }
}
