/*
 * Runs a caller-supplied operation in a loop on one background thread until asked to stop. Start
 * sets the running flag and launches the thread, and the loop calls the operation with the
 * starting object, sleeping SleepTimeMs whenever it returns true. RequireTermination only clears
 * the flag, while WaitForStop also joins the thread for up to JoinTimeout ms.
 */
using NLog;
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Threads
{
    internal class ThreadWrapper : IThreadWrapper
    {
        // Data members
        private static Lazy<ILogger> _logger = new Lazy<ILogger>(() => LogManager.GetCurrentClassLogger());
        protected static ILogger Logger => _logger.Value;
        /// <summary>
        /// Volatile, so the loop thread sees a cleared flag written from another thread.
        /// </summary>
        private volatile bool _threadRunning;
        private Thread? _innerThread;
        private class InnerThreadParams
        {
            public Func<object?, bool> RequiredOperation;
            public object? StartingObject;
        }

        // Interface implementation
        public int JoinTimeout { get; set; } = 1000;
        public int SleepTimeMs { get; set; } = 100;
        public void Start(Func<object?, bool> requiredOperation, object? startingObject = null)
        {
            // The flag is set before the thread starts; otherwise the loop could read false and
            // exit at once.
            _threadRunning = true;
            // A background thread does not keep the process alive.
            _innerThread = new Thread(ThreadWrapperMain)
            {
                IsBackground = true,
            };

            InnerThreadParams innerThreadParams = new InnerThreadParams
            {
                RequiredOperation = requiredOperation,
                StartingObject = startingObject,
            };

            _innerThread.Start(innerThreadParams);
        }

        public void RequireTermination()
        {
            _threadRunning = false;
        }

        public void WaitForStop()
        {
            _threadRunning = false;
            if (_innerThread is not null && _innerThread.IsAlive)
            {
                // Join waits at most JoinTimeout ms, and the reference is dropped afterwards even
                // if the thread is still inside an operation.
                _innerThread.Join(JoinTimeout);
            }

            _innerThread = null;
        }

        private void ThreadWrapperMain(object? innerThreadParams)
        {
            // Get required-thread operation
            InnerThreadParams? args = innerThreadParams as InnerThreadParams;

            try
            {
                // The flag is checked only between calls, so stopping waits for the current
                // operation to return.
                while (_threadRunning)
                {
                    // Sleep when 'true' was returned
                    if (args!.RequiredOperation(args.StartingObject))
                    {
                        // A false result loops straight back without sleeping.
                        Thread.Sleep(SleepTimeMs);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from the operation ends the loop and is logged, and the thread
                // exits while the flag may still read true.
                Logger.Error(e);
            }
        }
    }
}
