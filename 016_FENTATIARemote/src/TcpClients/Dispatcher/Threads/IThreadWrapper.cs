/*
 * Wraps a worker thread. Start runs a bool-returning operation with an optional starting object,
 * RequireTermination asks it to end, and WaitForStop waits for it to stop.
 */
using System;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Threads
{
    interface IThreadWrapper
    {
        int JoinTimeout { get; set; }
        int SleepTimeMs { get; set; }
        void Start(Func<object, bool> requiredOperation, object startingObject = null);
        void RequireTermination();
        void WaitForStop();
    }
}
