/*
 * Tab indices for the training plans page; None is 0, and the tabs start at 1.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum TrainingPlansTabPageTabIndex
    {
        None = 0,
        InGym = 1,
        AtHome = 2,
        Workouts = 3
    }
}
