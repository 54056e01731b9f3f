/*
 * Gives a client core its message ids and process name. Ids count up from 0 for each host
 * instance, and the process name is always HostName.
 */
using Ixritor.Dispatcher.Library.Cores;
using Ixritor.Dispatcher.Library.MessageHelpers;

namespace Ixritor.Dispatcher.Library.Cores.Hosts
{
    internal class ActionClientCoreHost : IDispatcherClientHost
    {
        private long _nextId;

        public string HostName { get; private set; }

        public ActionClientCoreHost(string hostName)
        {
            HostName = hostName;
        }

        public long GetNextId() => _nextId++;

        public string GetProcessName() => HostName;
    }
}
