/*
 * Times a span with a Stopwatch that starts on construction and ends on Stop or Dispose, exposing
 * the result as ElapsedMilliseconds. The caller member name and line number are captured
 * automatically through the caller-info attributes. Stopping clears the stopwatch, so Dispose
 * after Stop is a no-op, and Start re-arms the block for another measurement.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace QuaveRa.App.Common.Helpers
{
    public class PerformanceBlock : IDisposable
    {
        private Stopwatch _stopwatch;

        private string _memberName;
        private int _linenumber;
        private string _output;

        public string Id => _output;
        /// <summary>
        /// Stays 0 until the first stop, then holds the most recent measurement.
        /// </summary>
        public long ElapsedMilliseconds { get; private set; }

        public PerformanceBlock(string output = "",
            [CallerMemberName] string memberName = default(string),
            [CallerLineNumber] int lineNumber = default(int)) { 

            Start(output, memberName, lineNumber);
        }

        public void Start(string output = "",
            [CallerMemberName] string memberName = default(string),
            [CallerLineNumber] int lineNumber = default(int))
        {
            _memberName = memberName;
            _output = output;
            _linenumber = lineNumber;
            _stopwatch = Stopwatch.StartNew();
        }

        /// <summary>
        /// Call this only while timing is running, that is, after construction or Start and before
        /// any Stop or Dispose.
        /// </summary>
        public void Stop(string output = null,
            [CallerMemberName] string memberName = default(string),
            [CallerLineNumber] int lineNumber = default(int))
        {
            if (output != null)
            {
                StopInternal(output, memberName, lineNumber);
            } else
                StopInternal(_output, _memberName, _linenumber);
        }

        private void StopInternal(string output, string memberName, int lineNumber)
        {
            _stopwatch.Stop();
            ElapsedMilliseconds = _stopwatch.ElapsedMilliseconds;
            string flag = _stopwatch.ElapsedMilliseconds > 1000 ? "**SLOW**" : "";

            // Clearing the field marks the block as stopped, which is the condition Dispose
            // checks.
            _stopwatch = null;
        }

        public void Dispose()
        {
            if (_stopwatch != null)
            {
                StopInternal(_output, _memberName, _linenumber);
            }
        }
    }
}
