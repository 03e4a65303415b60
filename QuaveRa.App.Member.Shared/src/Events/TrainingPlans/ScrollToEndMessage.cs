/*
 * A data-free PubSubEventArgs, so it can travel as a TrainingPlanUiEvent payload.
 */
namespace QuaveRa.App.Member.Shared.Events.TrainingPlans
{
    public class ScrollToEndMessage : PubSubEventArgs
    {

    }
}
