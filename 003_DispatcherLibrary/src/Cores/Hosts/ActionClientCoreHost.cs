/*
 * Minimal client host that takes its process name from the constructor and numbers outgoing
 * messages from a counter in the instance.
 */
using Dispatcher.Library.MessageHelpers;

namespace Dispatcher.Library.Cores.Hosts
{
    internal class ActionClientCoreHost : IDispatcherClientHost, IMessageSource
    {
        public ActionClientCoreHost(string hostName)
        {
            HostName = hostName;
        }

        #region IClientCoreHost implementations
        public string HostName { get; private set; }

           #endregion

        #region IMessageSource implementations

        long _nextId;
        /// <summary>
        /// Post-increment, so the first id is 0. Each host instance has its own sequence.
        /// </summary>
        public long GetNextId() => _nextId++;
        public string GetProcessName() => HostName;
        #endregion
    }
}
