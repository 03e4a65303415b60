/*
 * Mutable holder for one timed measurement: start and end instants, local start time, origin,
 * candidate and actual destinations, a stopwatch, connection types at both ends, and Guid-keyed
 * sub-measurements.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using NodaTime;
using QuaveRa.App.Common.Tracking;

namespace QuaveRa.App.Member.Shared.Services.Tracking.Performance
{
    public class PageNavigationPerformance
    {
        public PerformanceItemTypes PerformanceItemType { get; set; }
              
        public Guid Id { get; set; }
        
        public Instant StartInstant { get; set; }
        
        public Instant EndInstant { get; set; }

        public LocalDateTime StartLocalDateTime { get; set; }
        
        public string Origin { get; set; }
        
        /// <summary>
        /// Starts empty with zero capacity, so it is non-null until a caller replaces it.
        /// </summary>
        public List<string> PossibleDestinations { get; set; } = new List<string>(0);
        
        /// <summary>
        /// Concurrent dictionary, so parts can be added from several threads without extra locking.
        /// </summary>
        public ConcurrentDictionary<Guid, EventPerformanceBase> PageNavigationParts { get; set; } = new ConcurrentDictionary<Guid, EventPerformanceBase>();
        
        public string ActualDestination { get; set; }
        
        public Stopwatch StopWatch { get; set; }
        
        public string ConnectionTypeAtStart { get; set; }
        
        public string ConnectionTypeAtEnd { get; set; }
    }
}
