/*
 * Prism event with no payload, signalling that a training plan changed.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events.TrainingPlans
{
    public class TrainingPlanChangedEvent : PubSubEvent
    {
        public TrainingPlanChangedEvent() : base()
        {

        }
    }
}
