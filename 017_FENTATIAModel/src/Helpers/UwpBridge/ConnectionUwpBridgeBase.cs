// Stand-in: the connection to a secure bridge device (its web API opens an SSH tunnel to the
// bridge's serial line). The device and its protocol are not available here, so Start reports
// that no bridge answered (null), which the driver test shows as a connection failure.
using FENTATIA.Model.Helpers.UwpBridge.Enumerators;

namespace FENTATIA.Model.Helpers.UwpBridge
{
    /// <summary>
    /// Answer of the bridge's start call: its status and, on failure, the bridge's error text.
    /// </summary>
    public class WebAPIStartResponse
    {
        public START_STATUS status { get; set; }
        public string error { get; set; }
    }

    public class ConnectionUwpBridgeBase
    {
        /// <summary>
        /// Null means the bridge could not be reached.
        /// </summary>
        public WebAPIStartResponse Start(string address, string password, uint port, bool specialV3 = false)
        {
            return null;
        }

        public void Stop()
        {
        }
    }
}
