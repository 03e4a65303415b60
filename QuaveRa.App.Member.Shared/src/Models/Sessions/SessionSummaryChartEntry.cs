/*
 * One chart point pairing a week label with its value, fixed at construction.
 */
namespace QuaveRa.App.Member.Shared.Models.Sessions
{
    public class SessionSummaryChartEntry
    {
        public string Week { get; }
        public double Value { get; }

        public SessionSummaryChartEntry(string week, double value)
        {
            Week = week;
            Value = value;
        }
    }
}
