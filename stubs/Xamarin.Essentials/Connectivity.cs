// Stand-in for the Xamarin.Essentials package: Connectivity. The network access is read from
// this machine's network interfaces each time it is asked for: Internet when some interface other
// than loopback is up and has an address (so inside `unshare -n` it is None).
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The kinds of network access the app tells apart.
    /// </summary>
    public enum NetworkAccess
    {
        None,
        Internet
    }

    /// <summary>
    /// The device's network state.
    /// </summary>
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess
        {
            get
            {
                bool connected = NetworkInterface.GetAllNetworkInterfaces().Any(ni =>
                    ni.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    && ni.OperationalStatus == OperationalStatus.Up
                    && ni.GetIPProperties().UnicastAddresses.Count > 0);
                return connected ? NetworkAccess.Internet : NetworkAccess.None;
            }
        }
    }
}
