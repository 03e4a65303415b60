namespace QuaveRa.Api.Contracts
{
    // Bodies of the older member and metrics calls (the legacy IMemberClient and IMetricsClient of
    // the gateway). Nothing calls those methods, so no member of these bodies is read or set.

    public class NotificationData
    {
    }

    public class MemberFeedbackData
    {
    }

    public class MembershipFrozenStatusData
    {
    }

    public class MembershipWithTimeZoneData
    {
    }

    public class WeeklyActivityTargetData
    {
    }

    public class WeeklyActivityTargetPatchData
    {
    }

    public class MetricData
    {
    }
}
