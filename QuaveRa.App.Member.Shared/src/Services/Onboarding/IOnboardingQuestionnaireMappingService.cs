/*
 * Maps int questionnaire answers to string ids: confidence and experience to a fitness level, and
 * goal to and from a training id.
 */
namespace QuaveRa.App.Member.Shared.Services.Onboarding
{
    public interface IOnboardingQuestionnaireMappingService
    {
        string GetFitnessLevelMapping(int confidence, int experience);

        string MapGoalToTrainingId(int goal);

        int MapTrainingIdToGoal(string trainingId);
    }
}
