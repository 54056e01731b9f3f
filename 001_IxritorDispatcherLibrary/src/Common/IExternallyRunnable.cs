/*
 * Contract for a component started with an optional external cancel token and ended explicitly
 * through Stop.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Ixritor.Dispatcher.Library.Common
{
	public interface IExternallyRunnable
	{
		Task Run(CancellationToken? cancelToken = null);
		void Stop();
	}
}
