/*
 * Owns the cancellation source for a run. When the caller passes a token, the source is linked to
 * it; otherwise the source stands alone. Either way, the work can also be cancelled from inside
 * through StopAllTasks.
 */
using System.Threading;

namespace Dispatcher.Library.Common
{
    public class RunnableTaskHelper
    {
        readonly CancellationTokenSource? _cancelTokenSource;
        public RunnableTaskHelper(CancellationToken? cancelToken)
        {
            _cancelTokenSource = GetLinkedSourceTo(cancelToken);
        }

        /// <summary>
        /// GetLinkedSourceTo returns a source in both of its branches, so after construction this
        /// is the token of that source.
        /// </summary>
        public CancellationToken CancelToken => _cancelTokenSource == null ? CancellationToken.None : _cancelTokenSource.Token;

        public void StopAllTasks()
        {
            // Cancelling the source also cancels every task that was given CancelToken. It does
            // not cancel the caller's original token, because a linked source only passes
            // cancellation from the parent down to itself.
            _cancelTokenSource!.Cancel();
        }

        static CancellationTokenSource? GetLinkedSourceTo(CancellationToken? cancelToken)
        {
             return cancelToken.HasValue ?
                        CancellationTokenSource.CreateLinkedTokenSource(cancelToken.Value)
                        :
                        new CancellationTokenSource();
        }
    }
}
