/*
 * Holds string ids for training plan levels, a weekly frequency and goals. The level and frequency
 * ids are const and are compiled into callers, while the goal ids are static fields that are read
 * at run time.
 */
namespace QuaveRa.App.Member.Contracts.Training
{
    public static class WellKnownTrainingPlanIds
    {
        public const string LevelAbsoluteBeginnerId = "4";
        public const string LevelBeginnerId = "1";
        public const string LevelIntermediateId = "2";
        public const string LevelAdvancedId = "3";
        /// <summary>
        /// Ids repeat across categories, since "2" is the intermediate level, this frequency and
        /// the lose weight goal, so only compare an id within its own category.
        /// </summary>
        public const string Frequency2Id = "2";
        public static string GoalBuildGymConfidenceId = "8";
        public static string GoalLoseWeightId = "2";
        public static string GoalGetStrongerId = "5";
        public static string GoalImproveFitnessId = "3";
        public static string GoalToneUpId = "6";
    }
}
