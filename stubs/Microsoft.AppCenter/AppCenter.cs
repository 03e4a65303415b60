// Stand-in for App Center's start-up entry point: there is no service to reach, so it only notes what was started.
using System;
using System.Diagnostics;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
            var names = services == null ? string.Empty : string.Join(", ", services.Select(s => s.Name));
            Trace.WriteLine($"Started ({names})", "AppCenter");
        }
    }
}
