// Stand-in for App Center Crashes: each tracked error is written to the trace/debug log instead of being sent.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            var values = properties == null ? string.Empty : string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            Trace.WriteLine($"{exception} {{{values}}}", "AppCenter.Crashes");
        }
    }
}
