/*
 * Prism event whose payload is any PubSubEventArgs subclass, such as ScrollToExercise.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events.TrainingPlans
{
    public class TrainingPlanUiEvent : PubSubEvent<PubSubEventArgs>
    {
    }
}
