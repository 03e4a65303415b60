/*
 * Session from a training plan, adding the name of the chosen goal.
 */
using QuaveRa.App.Member.Shared.AppModels.GymSessions;

namespace QuaveRa.App.Member.Shared.Models.Sessions
{
    public class TrainingPlanSession : Session
    {
        public string SelectedGoalName { get; set; }
    }
}
