/*
 * Contracts for asynchronous work that runs under a caller's cancellation token, either with no
 * result or with a result of type T.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Dispatcher.Library.Common
{
    public interface IRunnable
    {
        public Task Run(CancellationToken cancelToken);
    }

    public interface IRunnable<T>
    {
        public Task<T> Run(CancellationToken cancelToken);
    }
}
