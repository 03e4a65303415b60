/*
 * Holds the fixed string IDs that identify the training screen's In Gym, At Home and Workouts
 * tabs.
 */
namespace QuaveRa.App.Member.Shared.Views.Training
{
    public static class TrainingTabIdProvider
    {
        public static readonly string InGym = "InGym";
        public static readonly string AtHome = "AtHome";
        public static readonly string Workouts = "Workouts";
    }
}
