using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Helpers.Connectivity
{
    public abstract class ActiveConnectionHelperBase
    {
        private const string Desktop = "Desktop";
        private const string Ethernet = "Ethernet";
        private const string WiFi = "WiFi";
        private const string Cellular = "Cellular";
        private const string Wimax = "Wimax";
        private const string Bluetooth = "Bluetooth";

        /// <summary>
        /// Moves each known connection type to the front in the order
        /// Bluetooth, Wimax, Cellular, WiFi, Desktop, Ethernet, so that
        /// Ethernet ends up first and Bluetooth last. Getting the types in
        /// this order increases our chances of getting the correct
        /// IP address
        /// </summary>
        protected IEnumerable<string> SortConnectionTypes(IList<string> connectionTypes)
        {
            // Each call moves its type to index 0, so the last call ends up first; reordering this
            // list changes the final priority.
            EnsureIsFirst(Bluetooth, connectionTypes);
            EnsureIsFirst(Wimax, connectionTypes);
            EnsureIsFirst(Cellular, connectionTypes);
            EnsureIsFirst(WiFi, connectionTypes);
            EnsureIsFirst(Desktop, connectionTypes);
            EnsureIsFirst(Ethernet, connectionTypes);

            return connectionTypes;
        }

        /// <summary>
        /// The list is changed in place; a type absent from the list is skipped and the caller's
        /// list is also what is returned.
        /// </summary>
        private void EnsureIsFirst(string item, IList<string> items)
        {
            if (items.Contains(item))
            {
                items.Remove(item);
                items.Insert(0, item);
            }
        }
    }
}
