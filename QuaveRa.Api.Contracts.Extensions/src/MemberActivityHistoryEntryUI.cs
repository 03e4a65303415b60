/*
 * Extends activity history entry data with preformatted duration and start strings.
 */
namespace QuaveRa.Api.Contracts.Extensions
{
    public class MemberActivityHistoryEntryUI : MemberActivityHistoryEntryData
    {
        public string FormattedDuration { get; set; }

        public string FormattedStartDateTime { get; set; }
    }
}
