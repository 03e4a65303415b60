/*
 * Steps while running a workout; None is the default zero value.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum TrainingAction
    {
        None,
        SkipRest,
        StartExercise,
        FinishExercise,
        StartGroup,
        FinishGroup,
        Complete
    }
}
