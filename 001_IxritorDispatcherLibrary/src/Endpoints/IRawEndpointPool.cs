/*
 * Runnable pool of endpoints with a settable name; consumers add new instances and remove finished
 * ones.
 */
using Ixritor.Dispatcher.Library.Common;

namespace Ixritor.Dispatcher.Library.Endpoints
{
    public interface IRawEndpointPool : IRunnable
    {
		string PoolName { get; set; }

        IDispatcherRawEndpoint AddNewInstance();
        #region api to let consumers remove endpoint instances from the pool

        void RemoveInstance(IDispatcherRawEndpoint instance);
        #endregion

	}
}
