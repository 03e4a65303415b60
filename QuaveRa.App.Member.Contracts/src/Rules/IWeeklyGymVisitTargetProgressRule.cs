namespace QuaveRa.App.Member.Contracts.Rules
{
    /// <summary>
    /// Allows us to define a complex set of rules which will determine 
    /// the weekly target progress message to be shown to a member.
    /// </summary>
    public interface IWeeklyGymVisitTargetProgressRule
    {
        /// <summary>
        /// Gets the importance of the rule to aid in sorting the rules if there is more than one eligible
        /// </summary>
        int Importance { get; }

        /// <summary>
        /// Returns a flag for if this rule matches with the given properties.
        /// </summary>
        /// <param name="target">The members target</param>
        /// <param name="progress">How far the member has progressed towards their target</param>
        /// <returns>Flag indicating whether this class passes the conditions for this rule</returns>
        bool IsMatch(int target, int progress);
        
        /// <summary>
        /// Executes the rule against the given properties
        /// </summary>
        /// <param name="target">The members target</param>
        /// <param name="progress">How far the member has progressed towards their target</param>
        /// <returns>The result from the IsMatch operation to then pass to the UI for the given state</returns>
        WeeklyGymVisitTargetProgressRuleResult Execute(int target, int progress);
    }
}
