/*
 * Pairs a weekly gym visit target state with the message to show for it.
 */
using QuaveRa.App.Member.Contracts.Enums;

namespace QuaveRa.App.Member.Contracts.Models
{
    public class WeeklyGymVisitTargetProgress
    {
        public WeeklyGymVisitTargetStates WeeklyGymVisitTargetState { get; set; }
        
        public string Message { get; set; }
    }
}
