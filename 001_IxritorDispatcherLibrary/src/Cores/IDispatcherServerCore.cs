/*
 * Contract for the server-side core: it is started with Run and an optional token, ended with
 * Stop, named by ServerName, and lets the upper layer set a stop-request callback that receives
 * the core.
 */
using System;
using Ixritor.Dispatcher.Library.Common;

namespace Ixritor.Dispatcher.Library.Cores
{
	public interface IDispatcherServerCore : IExternallyRunnable
	{
		#region interface to let the upper layer (IDispatcherHostManager) use this dispatcher core 
		#region interface to let the upper layer do something additional
		string ServerName { get; }
		#endregion
		#region interface to let the upper layer set some specific actions to be performed

		Action<IDispatcherServerCore> OnStopServerRequest { get; set; }
		#endregion
		#endregion
	}
}
