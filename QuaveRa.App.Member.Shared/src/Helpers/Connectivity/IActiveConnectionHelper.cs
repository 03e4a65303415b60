/*
 * Declares one method that returns the active connections as strings.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Helpers.Connectivity
{
    public interface IActiveConnectionHelper
    {
        IEnumerable<string> GetActiveConnections();
    }
}
