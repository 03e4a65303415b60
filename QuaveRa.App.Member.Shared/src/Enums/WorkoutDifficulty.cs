/*
 * Difficulty levels; AbsoluteBeginner and Unknown come after Advanced, so numeric order is not
 * difficulty order.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum WorkoutDifficulty
    {
        None,
        Beginner,
        Intermediate,
        Advanced,
        AbsoluteBeginner,
        Unknown
    }
}
