/*
 * Supplies one key string for each feedback category a member can pick, covering topics from app
 * use and training plans to classes, hygiene and their gym.
 */
namespace QuaveRa.App.Member.Contracts.Providers
{
    public interface IFeedbackCategoryKeyProvider
    {
        string UsingTheApp { get; }
        string HomeWorkoutPlans { get; }
        string TrainingPlans { get; }
        string CleanlinessAndHygiene { get; }
        string SocialDistancing { get; }
        string OverallExperience { get; }
        string Classes { get; }
        string YourGym { get; }
    }
}
