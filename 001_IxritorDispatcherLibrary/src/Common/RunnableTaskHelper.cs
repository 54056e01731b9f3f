/*
 * Owns one cancellation source, linked to the caller's token when one is given. Either cancelling
 * the caller's token or calling StopAllTasks then cancels every task that was handed CancelToken.
 */
using System.Threading;

namespace Ixritor.Dispatcher.Library.Common
{
	public class RunnableTaskHelper
	{
		readonly CancellationTokenSource _cancelTokenSource;

		public RunnableTaskHelper(CancellationToken? cancelToken)
		{
			_cancelTokenSource = GetLinkedSourceTo(cancelToken);
		}

		public CancellationToken CancelToken
		{
			get
			{
				if (_cancelTokenSource == null)
				{
					return CancellationToken.None;
				}
				return _cancelTokenSource.Token;
			}
		}

		/// <summary>
		/// Cancels only this helper's source; cancelling a linked source does not cancel the
		/// caller's token it was linked to.
		/// </summary>
		public void StopAllTasks()
		{
			_cancelTokenSource.Cancel();
		}

		private static CancellationTokenSource GetLinkedSourceTo(CancellationToken? cancelToken)
		{
			if (cancelToken != null && cancelToken.HasValue)
			{
				return CancellationTokenSource.CreateLinkedTokenSource(cancelToken.Value);
			}

			// With no outer token the source can be cancelled only through StopAllTasks.
			return new CancellationTokenSource();
		}
	}
}
