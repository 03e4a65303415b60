/*
 * Empty base class for the payloads carried by TrainingPlanUiEvent.
 */
namespace QuaveRa.App.Member.Shared.Events
{
    public class PubSubEventArgs
    {
    }
}
