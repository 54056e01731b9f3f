/*
 * Error event data that holds only an error kind.
 */
using System;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Events;

public class DispatcherErrorArgs : EventArgs
{
    public DispatcherClientError Error { get; private set; }

    public DispatcherErrorArgs(DispatcherClientError error = DispatcherClientError.Generic)
    {
        Error = error;
    }

    /// <summary>
    /// The exception is not stored; any exception maps to ExceptionHappened.
    /// </summary>
    public DispatcherErrorArgs(Exception e)
    {
        Error = DispatcherClientError.ExceptionHappened;
    }
}
