/*
 * Chart data: a list of weekly entries with the summary type and the largest value, for scaling.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Models.Sessions
{
    public class SessionSummaryChart : List<SessionSummaryChartEntry>
    {
        public SessionSummaryType Type { get; }

        /// <summary>
        /// Recomputed on each read; for values 2.0 and 5.5 it gives 5.5, and an empty chart throws
        /// InvalidOperationException.
        /// </summary>
        public double MaxValue => this.Select(s => s.Value).Max();

        public SessionSummaryChart(IEnumerable<SessionSummaryChartEntry> items, SessionSummaryType type) : base(items)
        {
            Type = type;
        }
    }
}
