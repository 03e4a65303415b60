/*
 * Countdown timer states: ready, counting down, paused or expired.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum TrainingCountdownState
    {
        Ready,
        CountingDown,
        Paused,
        Expired
    }
}
