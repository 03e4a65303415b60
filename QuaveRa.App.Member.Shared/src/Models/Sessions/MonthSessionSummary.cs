/*
 * Summary for one month, built by copying an existing summary's totals.
 */
namespace QuaveRa.App.Member.Shared.Models.Sessions
{
    public class MonthSessionSummary: SessionSummary
    {
        public string Month { get; set; }

        /// <summary>
        /// Month is not copied from the source, so it stays null until set.
        /// </summary>
        public MonthSessionSummary(SessionSummary summary) : base(summary)
        {
        }
    }
}
