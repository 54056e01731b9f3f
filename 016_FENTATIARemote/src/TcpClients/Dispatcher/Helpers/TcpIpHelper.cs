using System.Linq;
using System.Net;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Helpers;

public static class TcpIpHelper
{
    /// <summary>
    /// Empty string stands for "could not resolve"; callers cannot tell it from an exception.
    /// </summary>
    public static string GetIpAddressString(string hostname)
    {
        IPAddress ipAddress = GetIpAddress(hostname);
        return ipAddress != null ? ipAddress.ToString() : string.Empty;
    }

    /// <summary>
    /// Returns the first address DNS yields, or null when lookup fails or yields nothing, so
    /// callers must handle null.
    /// </summary>
    public static IPAddress GetIpAddress(string hostname)
    {
        IPAddress ipAddressFound = null;
        try
        {
            IPAddress[] ipAddresses = Dns.GetHostAddresses(hostname);
            if (ipAddresses.Any())
            {
                ipAddressFound = ipAddresses.First();
            }
        }
        catch (System.Exception)
        {
            // when hostname is neither localhost or a valid IP address e.g. "ABCX" we get here
            // we just want to return the default value for GetIpAddressString()
            // therefore we need to gracefully handle when we're not able to get the hostname
        }

        return ipAddressFound;
    }
}
