/*
 * Training switches: three booleans on the root plus three nested groups, DigitalClasses,
 * IndividualWorkouts and Plans, each an IGroupedFeatureSwitches of its own. Callers read leaves by
 * path, such as Training.Plans.ShowNextWorkoutTile.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Training
{
    public interface ITrainingFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowActivitySummaryTile { get; }
        bool ShowSummaryOnActivityTile { get; }
        bool ShowTab { get; }

        ITrainingDigitalClassesFeatureSwitches DigitalClasses { get; }
        ITrainingIndividualWorkoutsFeatureSwitches IndividualWorkouts { get; }
        ITrainingPlansFeatureSwitches Plans { get; }
    }

    /// <summary>
    /// Largest training group; it and IndividualWorkouts each carry their own EnableFavourites
    /// switch, so the two can be toggled independently.
    /// </summary>
    public interface ITrainingDigitalClassesFeatureSwitches : IGroupedFeatureSwitches
    {
        bool EnableNoGymClassesTile { get; }
        bool ShowFilterFAB { get; }
        bool ShowNewCategory { get; }
        bool ShowPopularCategory { get; }
        bool ShowSignatureCategory { get; }
        bool ShowSubTab { get; }
        bool ShowTile { get; }
        bool EnableFavourites { get; }
    }

    public interface ITrainingIndividualWorkoutsFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowSubTab { get; }
        bool ShowTile { get; }
        bool EnableFavourites { get; }
    }

    public interface ITrainingPlansFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowFeedbackCategory { get; }
        bool ShowNextWorkoutTile { get; }
        bool ShowSubTab { get; }
        bool ShowTile { get; }
    }
}
