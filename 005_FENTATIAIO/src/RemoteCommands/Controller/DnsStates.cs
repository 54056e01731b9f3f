namespace FENTATIA.IO.RemoteCommands.Controller
{

    /// <summary>
    /// Despite the file name, this enum describes DNS sources.
    /// </summary>
    public enum DnsStates
    {
        /// <summary>
        /// The DNS is provided by the DHCP server
        /// </summary>
        DnsProvidedByDhcp = 0,

        /// <summary>
        /// The DNS is static
        /// </summary>
        DnsCustom = 1
    }
}
