/*
 * Task bits; ConfigurationTasks 0x3 is WiredConfig | WirelessConfig and SearchTasks 0xC is
 * WiredModuleSearch | WirelessOrphansSearch.
 */
namespace FENTATIA.IO.RemoteCommands.Controller
{

    public enum TerminateTasks
    {
        None = 0x0000,
        WiredConfig = 0x0001,
        WirelessConfig = 0x0002,
        WiredModuleSearch = 0x0004,
        WirelessOrphansSearch = 0x0008,
        ConfigurationTasks = 0x0003,
        SearchTasks = 0x000C
    }
}
