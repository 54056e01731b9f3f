/*
 * Run contracts that need a cancel token; the generic form also yields a result, such as an
 * endpoint's final state.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Ixritor.Dispatcher.Library.Common
{
	public interface IRunnable
	{
		Task Run(CancellationToken cancelToken);
	}

	public interface IRunnable<T>
	{
		Task<T> Run(CancellationToken cancelToken);
	}
}
