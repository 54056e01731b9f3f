/*
 * Two string constants for tagging log entries; each value equals its member name.
 */
namespace FENTATIA.Logs
{
    public static class UWPLogTags
    {
        public const string UWP = "UWP";
        public const string UwpRemoteClient = "UwpRemoteClient";
    }
}
