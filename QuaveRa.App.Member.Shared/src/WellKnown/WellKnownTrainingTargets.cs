/*
 * Fixed string codes for the four training target kinds: rest, duration, distance and repetitions.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownTrainingTargets
    {
        public static readonly string Rest = "REST";
        public static readonly string Duration = "DURATION";
        public static readonly string Distance = "DISTANCE";
        /// <summary>
        /// Reps holds the full word REPETITIONS, not an abbreviation.
        /// </summary>
        public static readonly string Reps = "REPETITIONS";
    }
}
