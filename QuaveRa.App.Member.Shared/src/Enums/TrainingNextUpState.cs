/*
 * What comes next in a workout: an exercise, a group, completion, or nothing.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum TrainingNextUpState
    {
        None,
        Exercise,
        Group,
        Complete
    }
}
