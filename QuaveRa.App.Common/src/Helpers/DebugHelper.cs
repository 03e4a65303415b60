/*
 * Debug-only diagnostics: every public method carries Conditional("DEBUG"), so its calls,
 * including the evaluation of their arguments, disappear from builds without that symbol. A
 * profile session opens with StartProfile and collects one record per TrackPerformance call while
 * it is open. StopProfile closes the session and prints each record with its index; outside a
 * session TrackPerformance does nothing. Separately, PerformanceTrackStart and
 * PerformanceTrackStop pair up by Guid, keeping a running PerformanceBlock in a dictionary between
 * the two calls. Each mechanism guards its own collection with its own lock.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;

namespace QuaveRa.App.Common.Helpers
{
    public static class DebugHelper
    {
        /// <summary>
        /// Guards ProfileRecords, where a null list means no profile session is open.
        /// </summary>
        static private object _lockObject = new object();

        static private List<ProfileRecord> ProfileRecords = null;

        private class ProfileRecord
        {
            public DateTime Logged { get; set; }
            public string Name { get; set; }
            public long ElapsedMilliseconds { get; set; }
        }

        /// <summary>
        /// The body is empty, so even in DEBUG builds calls to Log produce no output.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Log(string output = "",
            [CallerMemberName] string memberName = default(string),
            [CallerLineNumber] int lineNumber = default(int))
        {
        }

        [Conditional("DEBUG")]
        public static void ThrowExceptionOrBreakpoint(string message)
        {
            Console.WriteLine(message);
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
            // The exception is thrown whether or not a debugger was attached, after any break has
            // been resumed.
            throw new Exception(message);
        }

        [Conditional("DEBUG")]
        public static void TrackPerformance(string name, PerformanceBlock performanceBlock)
        {
            if (ProfileRecords == null)
            {
                return;
            }

            var record = new ProfileRecord()
            {
                Logged = DateTime.Now,
                Name = name,
                ElapsedMilliseconds = performanceBlock.ElapsedMilliseconds
            };

            lock (_lockObject)
            {
                ProfileRecords.Add(record);
            }
        }

        [Conditional("DEBUG")]
        public static void StartProfile()
        {
            lock (_lockObject)
            {
                ProfileRecords = new List<ProfileRecord>();
            }
        }

        [Conditional("DEBUG")]
        public static void StopProfile()
        {
            // The list is captured before the field is cleared, so it can still be printed once
            // the session is closed.
            List<ProfileRecord> sourceRecords = ProfileRecords;

            lock (_lockObject)
            {
                ProfileRecords = null;
            }

            foreach (var (r, i) in sourceRecords.Select((r, i) => (r, i)))
            {
                Debug.WriteLine($"{i}: Logged: {r.Logged} - {r.Name} - {r.ElapsedMilliseconds}");
            }

            ProfileRecords = null;
        }

        static readonly object _lockProfileObject = new object();
        /// <summary>
        /// Maps Guid strings to running blocks; an entry exists only between a start and its
        /// matching stop.
        /// </summary>
        static Dictionary<string, PerformanceBlock> PerformanceRecords = new Dictionary<string, PerformanceBlock>();

        [Conditional("DEBUG")]
        public static void PerformanceTrackStart(Guid trackingId, string name,
            [CallerMemberName] string memberName = default(string),
            [CallerLineNumber] int lineNumber = default(int))
        {
            var pb = new PerformanceBlock(name, memberName, lineNumber);
            var id = trackingId.ToString();

            lock (_lockProfileObject)
            {
                // Indexer assignment replaces any block already running under the same id instead
                // of throwing.
                PerformanceRecords[id] = pb;
            }
        }


        [Conditional("DEBUG")]
        public static void PerformanceTrackStop(Guid trackingId)
        {
            lock (_lockProfileObject)
            {
                var id = trackingId.ToString();
                // Stopping an unknown or already stopped id is a no-op, and the elapsed time is
                // not added to ProfileRecords.
                if (PerformanceRecords.TryGetValue(id, out var pb))
                {
                    pb.Stop();
                    PerformanceRecords.Remove(id);
                }
            }
        }
    }
}
