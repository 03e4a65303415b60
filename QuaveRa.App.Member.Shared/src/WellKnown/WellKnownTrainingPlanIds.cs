/*
 * Fixed string ids for training goals, levels and frequencies. The groups reuse values: for
 * example "2" is GoalLoseWeightId, LevelIntermediateId and Frequency2Id, so an id means nothing
 * without its kind.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownTrainingPlanIds
    {
        public const string GoalBuildGymConfidenceId = "8";
        
        public const string GoalLoseWeightId = "2";
        
        public const string GoalGetStrongerId = "5";
        
        public const string GoalImproveFitnessId = "3";
        
        public const string GoalToneUpId = "6";

        public const string LevelAbsoluteBeginnerId = "4";
        
        public const string LevelBeginnerId = "1";

        public const string LevelIntermediateId = "2";

        public const string LevelAdvancedId = "3";

        /// <summary>
        /// Frequency ids equal the number in their names, from 1 to 5.
        /// </summary>
        public const string Frequency1Id = "1";
        
        public const string Frequency2Id = "2";

        public const string Frequency3Id = "3";

        public const string Frequency4Id = "4";

        public const string Frequency5Id = "5";
    }
}
