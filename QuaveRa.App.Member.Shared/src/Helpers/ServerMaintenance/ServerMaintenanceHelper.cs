/*
 * Holds shared maintenance state: a thread-safe map from API key to an in-maintenance flag, plus a
 * separate simulation flag.
 */
using System.Collections.Concurrent;
using System.Linq;

namespace QuaveRa.App.Member.Shared.Helpers.ServerMaintenance
{
    public class ServerMaintenanceHelper : IServerMaintenanceHelper
    {
        /// <summary>
        /// Is true only when at least one entry is true; an empty map gives false.
        /// </summary>
        public bool IsAnyApiInMaintenanceMode => ApisInMaintenanceMode.Any(a => a.Value);
        public bool IsSimulatingMaintenanceMode { get; set; }

        public ConcurrentDictionary<string, bool> ApisInMaintenanceMode { get; set; } = new ConcurrentDictionary<string, bool>();
    }
}
