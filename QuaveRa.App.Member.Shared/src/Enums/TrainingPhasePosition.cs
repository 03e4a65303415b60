/*
 * Workout phases are numbered 1 to 3, so the zero default matches no member.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum TrainingPhasePosition
    {
        WarmingUp = 1,
        Training = 2,
        CoolingDown = 3
    }
}
