/*
 * Carries the ConnectionResult that a connect strategy reports through its EndConnectionEvent when
 * a connection attempt finishes.
 */
namespace Ixritor.Dispatcher.Library.NamedPipes.Strategies.Connect.Events
{
    using System;  

    internal class EndConnectionEventArgs : EventArgs
    {
        public ConnectionResult Result { get; private set; }

        public EndConnectionEventArgs(ConnectionResult result) {
            this.Result = result;
        }
    }
}
