/*
 * Lists the device's current Xamarin.Essentials connection profiles as strings. The base class's
 * SortConnectionTypes then orders them before they are returned.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Helpers.Connectivity;
using Xamarin.Essentials;

namespace QuaveRa.App.Member.Droid.Helpers
{
    public class ActiveConnectionHelper : ActiveConnectionHelperBase, IActiveConnectionHelper
    {
        public IEnumerable<string> GetActiveConnections()
        {
            var activeConnections = new List<string>(Connectivity.ConnectionProfiles.Select(c => c.ToString()));

            SortConnectionTypes(activeConnections);

            return activeConnections;
        }
    }
}
