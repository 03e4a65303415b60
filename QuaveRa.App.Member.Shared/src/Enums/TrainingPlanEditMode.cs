/*
 * Whether a training plan is being created, edited or updated.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum TrainingPlanEditMode
    {
        Create,
        Edit,
        Update
    }
}
