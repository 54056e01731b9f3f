/*
 * Contract for something a caller starts with an optional cancellation token and can also stop
 * directly.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Dispatcher.Library.Common
{
    public interface IExternallyRunnable
    {
        public Task Run(CancellationToken? cancelToken = null);
        public void Stop();
    }
}
