/*
 * Carries a progress rule's output: a translation key, one value to format into it, and the
 * resulting target state.
 */
using QuaveRa.App.Member.Contracts.Enums;

namespace QuaveRa.App.Member.Contracts.Rules
{
    public class WeeklyGymVisitTargetProgressRuleResult
    {
        public string TranslationKey { get; set; }

        public string StringFormatParameter { get; set; }
        public WeeklyGymVisitTargetStates WeeklyGymVisitTargetState { get; set; }
    }
}
