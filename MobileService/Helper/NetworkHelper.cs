using System;
using System.Net.NetworkInformation;

namespace MobileService.Helper
{
    public class NetworkHelper
    {
        public static bool IsNetworkAvailable()
        {
            return IsNetworkAvailable(0);
        }

        /// <summary>
        /// Indicates whether any network connection is available
        /// Filter connections below a specified speed, as well as virtual network cards.
        /// </summary>
        /// <param name="minimumSpeed">The minimum speed required. Passing 0 will not filter connection using speed.</param>
        /// <returns>
        ///     <c>true</c> if a network connection is available; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNetworkAvailable(long minimumSpeed)
        {
            if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                return false;

            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                // discard because of standard reasons
                if ((networkInterface.OperationalStatus != OperationalStatus.Up) ||
                    (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback) ||
                    (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Tunnel))
                    continue;


                // this allow to filter modems, serial, etc.
                if (networkInterface.Speed < minimumSpeed)
                    continue;


                // discard virtual cards (virtual box, virtual pc, etc.)
                if ((networkInterface.Description.IndexOf("virtual", StringComparison.OrdinalIgnoreCase) >= 0) ||
                    (networkInterface.Name.IndexOf("virtual", StringComparison.OrdinalIgnoreCase) >= 0))
                    continue;

                // discard "Microsoft Loopback Adapter", it will not show as NetworkInterfaceType.Loopback but as Ethernet Card.
                if (networkInterface.Description.Equals("Microsoft Loopback Adapter", StringComparison.OrdinalIgnoreCase))
                    continue;


                return true;
            }

            return false;
        }
    }
}
