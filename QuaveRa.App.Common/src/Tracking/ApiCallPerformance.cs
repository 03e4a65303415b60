/*
 * Plain data for a timed event. It records start and end as NodaTime instants alongside a
 * Stopwatch, and notes the connection type at both ends. ApiCallPerformance adds an
 * ApiCallDataSource value for API calls.
 */
using System;
using System.Diagnostics;
using NodaTime;

namespace QuaveRa.App.Common.Tracking
{
    public class ApiCallPerformance : EventPerformanceBase
    {
        public ApiCallDataSource DataSource { get; set; }
    }

    public class EventPerformanceBase
    {
        public string Name { get; set; }
        public Instant StartInstant { get; set; }
        public Instant EndInstant { get; set; }
        public LocalDateTime StartLocalDateTime { get; set; }
        public Guid Id { get; set; }
        public Guid PageNavigationId { get; set; }
        public PerformanceItemTypes PerformanceItemType { get; set; }
        public string ConnectionTypeAtStart { get; set; }
        public string ConnectionTypeAtEnd { get; set; }

        public Stopwatch StopWatch { get; set; }
    }
}
