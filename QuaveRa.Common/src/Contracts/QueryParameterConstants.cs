/*
 * Holds the query string name for a referrer and one value for it, WorkoutPlans.
 */
namespace QuaveRa.Common.Contracts
{
    public static class QueryParameterConstants
    {
        public const string Referrer = "referrer";
        public const string ReferrerWorkoutPlans = "WorkoutPlans";
    }
}
