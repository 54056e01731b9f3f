/*
 * Runs actions on thread-pool tasks that share one cancellation source, supplied by the caller or
 * created here. RunRepeatedly runs the action, then waits the given delay, looping until Stop
 * cancels. RunOnce runs the action a single time. Exceptions from the action go to OnException if
 * it is set and are otherwise dropped, so a failing action does not end the loop.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace FENTATIA.Model.ConfigMigration.Helpers
{
    public class AsyncActionRunner
    {
        private readonly CancellationTokenSource _cancelTokenSource;

        public AsyncActionRunner(CancellationTokenSource cancelTokenSource = null)
        {
            _cancelTokenSource = cancelTokenSource ?? new CancellationTokenSource();
        }

        public void RunRepeatedly(Action action, int delayBetweenMs = 5000)
        {
            var cancelToken = _cancelTokenSource.Token;

            Task.Run(async () =>
            {
                try
                {
                    do
                    {
                        if (action != null)
                        {
                            try
                            {
                                action();
                            }
                            catch (Exception ex)
                            {
                                if (!(ex is TaskCanceledException))
                                {
                                    this.OnException?.Invoke(ex);
                                }
                            }
                        }

                        // Cancelling during the wait throws TaskCanceledException, caught below to
                        // end the loop quietly; with the 5000 ms default, runs start about five
                        // seconds plus the action's own run time apart.
                        await Task.Delay(delayBetweenMs, cancelToken);
                    }
                    while (!cancelToken.IsCancellationRequested);
                }
                catch (TaskCanceledException)
                { }

            }, cancelToken);
        }

        public Action<Exception> OnException { get; set; }

        public void RunOnce(Action action)
        {
            var cancelToken = _cancelTokenSource.Token;

            Task.Run(() =>
            {
                try
                {
                    if (action != null)
                    {
                        try
                        {
                            action();
                        }
                        catch (Exception ex)
                        {
                            if (!(ex is TaskCanceledException))
                            {
                                this.OnException?.Invoke(ex);
                            }
                        }
                    }
                }
                catch (TaskCanceledException)
                { }

            }, cancelToken);
        }


        /// <summary>
        /// Cancellation cannot be undone on this source, so tasks started after Stop never begin
        /// and a new runner is needed.
        /// </summary>
        public void Stop()
        {
            _cancelTokenSource.Cancel();
        }
    }
}
