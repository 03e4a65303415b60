/*
 * Declares maintenance state: an any-API flag, a settable simulation flag, and a concurrent
 * per-key map whose setter replaces the whole dictionary.
 */
using System.Collections.Concurrent;
using Newtonsoft.Json.Converters;

namespace QuaveRa.App.Member.Shared.Helpers.ServerMaintenance
{
    public interface IServerMaintenanceHelper
    {
        bool IsAnyApiInMaintenanceMode { get; }

        bool IsSimulatingMaintenanceMode { get; set; }

        ConcurrentDictionary<string, bool> ApisInMaintenanceMode { get; set; }
    }
}
