/*
 * Workout kinds: part of a plan or individual, with None at zero.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum TrainingWorkoutType
    {
        None,
        Plan, 
        Individual 
    }
}
